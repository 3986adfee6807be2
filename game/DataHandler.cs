/*
 * Stores player progress, purchases, immunities, trophies and play statistics in PlayerPrefs
 * through static setter and getter pairs. Each pair uses either a fixed key or a key made by
 * appending a number (level, stage, item type or trophy number) to a prefix. Getters use the
 * PlayerPrefs defaults, so a key that was never written reads as 0, or as an empty string for
 * GetBgMusic. The bulk helpers BlockAllLevel, UnBlockAllLevel, ResetAllImunity and
 * ResetAllThroPhies loop over or call the single-value setters, so they write the same keys. The
 * class keeps no fields of its own; all shared state lives in PlayerPrefs.
 */
using UnityEngine;
public class DataHandler : MonoBehaviour
{
    void Start()
    {
    }
    public static void BlockAllLevel()
    {
        // Sets every stage's cleared-level marker back to 1, then zeroes stars and scores for
        // levels 1 through 80, the same range GetTotalStarNo adds up.
        SetClareLevelStage1(1);
        SetClareLevelStage2(1);
        SetClareLevelStage3(1);
        SetClareLevelStage4(1);
        for (int i = 1; i <= 80; i++)
        {
            DataHandler.SetStarCountOnLevel(i, 0);
            // SetLevelScore also submits two Kongregate statistics on each call, so this loop
            // sends 160 submissions.
            DataHandler.SetLevelScore(i, 0);
        }
    }

    public static void UnBlockAllLevel()
    {
        // Sets each stage marker to 20 and gives all 80 levels three stars, so GetTotalStarNo then
        // returns 240. Stored scores are left as they were.
        SetClareLevelStage1(20);
        SetClareLevelStage2(20);
        SetClareLevelStage3(20);
        SetClareLevelStage4(20);
        for (int i = 1; i <= 80; i++)
        {
            DataHandler.SetStarCountOnLevel(i, 3);
        }
    }


    /// <summary>
    /// Only InAppConsumable requests are acted on. The call needs an object named
    /// ShopCakeScreen(Clone) in the scene and an index string that int.Parse accepts, since the
    /// parsed value is passed as the purchased item index.
    /// </summary>
    public static void XcodeReceiver(eEXTERNAL_REQ_TYPE type, string index, string result)
    {
        if (type == eEXTERNAL_REQ_TYPE.InAppConsumable)
        {
            GameObject.Find("ShopCakeScreen(Clone)").GetComponent<ShopCakeItemManager>().OnPurchaseSuccess(int.Parse(index));
        }
    }
    public static void SetCurrentlevel(int LevelToLoad)
    {
        // The same "LevelToLoad" key is read back by GetCurrentleve.
        PlayerPrefs.SetInt("LevelToLoad", LevelToLoad);
    }
    public static int GetCurrentleve()
    {
        return PlayerPrefs.GetInt("LevelToLoad");
    }

    public static void SetStarCountOnLevel(int LevelNo, int No_of_Stars)
    {
        // The key is the prefix plus the level number, so level 7 uses "StarCountOnLevel7".
        PlayerPrefs.SetInt("StarCountOnLevel" + LevelNo, No_of_Stars);
    }
    public static int GetStarCountOnLevel(int LevelNo)
    {
        return PlayerPrefs.GetInt("StarCountOnLevel" + LevelNo);
    }
    public static void SetLevelScore(int LevelNo, int Score)
    {
        // Overwrites the stored score with no comparison against the earlier value. The same score
        // and level number are also sent as Kongregate statistics.
        PlayerPrefs.SetInt("ScoreOnLevel" + LevelNo, Score);
        Kongregate.SubmitStatistic("HighScore", Score);
        Kongregate.SubmitStatistic("Level", LevelNo);
    }
    public static int GetLevelScore(int LevelNo)
    {
        return PlayerPrefs.GetInt("ScoreOnLevel" + LevelNo);
    }
    public static void SetStageNo(int no)
    {
        PlayerPrefs.SetInt("StageNo", no);
    }
    public static int GetStageNo()
    {
        return PlayerPrefs.GetInt("StageNo");
    }
    public static void SetTotalEatenCake(int no)
    {
        PlayerPrefs.SetInt("TotalCakeTaken", no);
    }
    public static int GetTotalEatenCake()
    {
        return PlayerPrefs.GetInt("TotalCakeTaken");
    }

    public static void SetPlayerType(int type)
    {
        PlayerPrefs.SetInt("PlayerType", type);
    }
    public static int GetPlayerType()
    {
        return PlayerPrefs.GetInt("PlayerType");
    }

    public static void SetClareLevelStage1(int levleNo)
    {
        // Each stage keeps its own cleared-level value under a separate fixed key, read back by
        // the matching GetClearedLevelStage method.
        PlayerPrefs.SetInt("Stage1CleareLevel", levleNo);
    }
    public static void SetClareLevelStage2(int levleNo)
    {
        PlayerPrefs.SetInt("Stage2CleareLevel", levleNo);
    }
    public static void SetClareLevelStage3(int levleNo)
    {
        PlayerPrefs.SetInt("Stage3CleareLevel", levleNo);
    }
    public static void SetClareLevelStage4(int levleNo)
    {
        PlayerPrefs.SetInt("Stage4CleareLevel", levleNo);
    }
    public static int GetClearedLevelStage1()
    {
        return PlayerPrefs.GetInt("Stage1CleareLevel");
    }
    public static int GetClearedLevelStage2()
    {
        return PlayerPrefs.GetInt("Stage2CleareLevel");
    }
    public static int GetClearedLevelStage3()
    {
        return PlayerPrefs.GetInt("Stage3CleareLevel");
    }
    public static int GetClearedLevelStage4()
    {
        return PlayerPrefs.GetInt("Stage4CleareLevel");
    }
    public static int GetTotalStarNo()
    {
        int star = 0;
        // Levels with no stored value add 0. With three stars on every level the sum is 80 × 3 =
        // 240.
        for (int i = 1; i <= 80; i++)
        {
            star += GetStarCountOnLevel(i);
        }
        return star;
    }
    public static void SetShopItemQuntity(int itemType, int itemQuntity)
    {
        // The item type number becomes part of the key, so type 3 is stored under "ItemType3".
        PlayerPrefs.SetInt("ItemType" + itemType, itemQuntity);
    }
    public static int GetShopItemQuntity(int itemType)
    {
        return PlayerPrefs.GetInt("ItemType" + itemType);
    }
    public static void SetBombImunity(int imunNo)
    {
        PlayerPrefs.SetInt("bombImunity", imunNo);
    }
    public static void SetAllThroatImunity(int imunNo)
    {
        PlayerPrefs.SetInt("AllThroatImunity", imunNo);
    }
    public static void SetRedThrotImunity(int imunNo)
    {
        PlayerPrefs.SetInt("RedThrotImunity", imunNo);
    }
    public static void SetThrotImunity(int imunNo)
    {
        PlayerPrefs.SetInt("ThrotImunity", imunNo);
    }
    public static void SetAllObstacleImunity(int imunNo)
    {
        PlayerPrefs.SetInt("AllObstacleImunity", imunNo);
    }
    public static int GetBombImunity()
    {
        return PlayerPrefs.GetInt("bombImunity");
    }
    public static int GetAllThroatImunity()
    {
        return PlayerPrefs.GetInt("AllThroatImunity");
    }
    public static int GetRedThrotImunity()
    {
        return PlayerPrefs.GetInt("RedThrotImunity");
    }
    public static int GetThrotImunity()
    {
        return PlayerPrefs.GetInt("ThrotImunity");
    }
    public static int GetAllObstacleImunity()
    {
        return PlayerPrefs.GetInt("AllObstacleImunity");
    }
    public static void ResetAllImunity()
    {
        // Returns the five immunity values, the extra steps and the shield type to 0, which is
        // also what they read as before they are first set.
        DataHandler.SetAllObstacleImunity(0);
        DataHandler.SetAllThroatImunity(0);
        DataHandler.SetBombImunity(0);
        DataHandler.SetRedThrotImunity(0);
        DataHandler.SetThrotImunity(0);
        DataHandler.SetAdditionalSteps(0);
        DataHandler.SetShieldType(0);
    }
    //additional steps
    public static void SetAdditionalSteps(int steps)
    {
        PlayerPrefs.SetInt("ExtraSteps", steps);
    }
    public static int GetAdditionalSteps()
    {
        return PlayerPrefs.GetInt("ExtraSteps");
    }
    //player Shield
    public static void SetShieldType(int no)
    {
        PlayerPrefs.SetInt("PlayerShieldAtPlay", no);
    }
    public static int GetShieldType()
    {
        return PlayerPrefs.GetInt("PlayerShieldAtPlay");
    }

    public static void SetBgMusic(string name, string valueOfStr)
    {
        // The caller's name is used directly as the PlayerPrefs key, so it must not collide with
        // any key used elsewhere in this class.
        PlayerPrefs.SetString(name, valueOfStr);
    }
    public static string GetBgMusic(string name)
    {
        return PlayerPrefs.GetString(name);
    }

    public static void SetClearThophieNo(int no)
    {
        // Trophy numbers are 1-based here, which matches the keys ClearTrophie1 to ClearTrophie15
        // that are reset and read below.
        PlayerPrefs.SetInt("ClearTrophie" + no,1);
    }

    public static void ResetAllThroPhies()
    {
        // i runs from 0 to 14, and i+1 maps that to the keys ClearTrophie1 to ClearTrophie15.
        for(int i=0;i<15;i++)
        PlayerPrefs.SetInt("ClearTrophie" + (i+1),0);
    }
    public static int[] GetAllTrophiesStatous()
    {
        int[] Trophiesarry = new int[15];
        for (int i = 1; i <= 15; i++)
        {
            Debug.Log(PlayerPrefs.GetInt("ClearTrophie" + i));
            // Any positive stored value becomes 1 at index i-1, so trophy 1 is element 0. Trophies
            // with no stored value keep the array's default of 0.
            if (PlayerPrefs.GetInt("ClearTrophie" + i) > 0)
            {
                Trophiesarry[i - 1] =1;
            }
        }
        return Trophiesarry;
    }
    public static void SetTotalGamePlayTime(float _tim)
    {
        // Stores the value as given, so any adding up of play time must be done by the caller.
        PlayerPrefs.SetFloat("TotalGamePlayTime", _tim);
    }
    public static float GetTotalGamePlayTime()
    {
        return PlayerPrefs.GetFloat("TotalGamePlayTime");
    }
    public static void SetTotalBomHit(int bomhit)
    {
        PlayerPrefs.SetInt("BomHit", bomhit);
    }

    public static int GetTotalBomHit()
    {
        return PlayerPrefs.GetInt("BomHit");
    }
    public static void SetTotalThronHit(int thronhit)
    {
        PlayerPrefs.SetInt("ThronHit", thronhit);
    }

    public static int GetTotalThronHit()
    {
        return PlayerPrefs.GetInt("ThronHit");
    }

    public static void SetTotalEatenCakeOnstage(int cake , int stage)
    {
        // The cake count comes first and the stage second, and the key uses the stage, so stage 2
        // is stored under "CakeOnStage2".
        PlayerPrefs.SetInt("CakeOnStage"+stage, cake);
    }
    public static int GetTotalEatenCakeOnstage(int stage)
    {
        return PlayerPrefs.GetInt("CakeOnStage" + stage);
    }
    public static void SetCurrentTrophies(int _trNo)
    {
        PlayerPrefs.SetInt("CurrentTrophie", _trNo);
    }

    public static int GetCurrentTrophie()
    {
        return PlayerPrefs.GetInt("CurrentTrophie");
    }
}
