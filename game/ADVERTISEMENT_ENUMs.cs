/*
 * Declares how an ad display interval is counted (by time delay or by counter) and the kinds of
 * external request: purchases, ads, scores, sharing and quitting.
 */
using UnityEngine;

public enum eADS_DISPLAY_INTERVAL_TYPE {TimeDelay = 0, Counter }  



public enum eEXTERNAL_REQ_TYPE { InAppConsumable = 0,
    InAppNonConsumable, 
    Show_Banner_Top_Ads, 
    Show_Banner_Bottom_Ads, 
    Show_FullScreen_Ads,
    Hide_Banner_Ads,
    Hide_FullScreen_Ads,
    Send_Score,
    Send_Achievement,
    Send_Flurry,
    Show_Score,
    Show_Achievement,
    RateApplication,
    ShowPopup,
    Facebook,
    Twitter,
    MoreGames,
    ApplicationQuit
};
