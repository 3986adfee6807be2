/*
 * Returns to the "Option" screen when "BackButton" is selected after the screen has settled.
 */
using UnityEngine;

public class MelvinorLogoGUIItemsManager : GUIItemsManager
{

    // Use this for initialization
    void Start()
    {
        Init();
    }

    public override void OnSelectedEvent(GUIItem item)
    {
        if ( meState == eGUI_ITEMS_MANAGER_STATE.Settled )
        {
            if ( item.name == "BackButton" )
            {
                _screenManager.LoadScreen( "Option");
            }
        }
    }

}
