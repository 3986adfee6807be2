/*
 * Hosts the stage selection screen and the sub screen manager that Start instantiates. "Back" or
 * Escape returns to the main menu and closes the sub screen. "PlayButton" turns the current page
 * into a stage number and opens level selection only if that stage is unlocked.
 */
using UnityEngine;

public class StageSelectionBG : GUIItemsManager
{
    public GameObject _sbScreenManager;
    
    private ScreenManager subScreen;
    
    void Start()
    {
        Init ();
        
        GameObject screenGo = Instantiate ( _sbScreenManager ) as GameObject;
        subScreen = screenGo.GetComponent< ScreenManager >();
    }
    
    public override void OnSelectedEvent(GUIItem item)
    {
        if ( meState == eGUI_ITEMS_MANAGER_STATE.Settled )
        {
            if ( item.name == "Back" )
            {
                _screenManager.LoadScreen("MainMenu");
                subScreen.closeScreenManager();
            }
            
            if ( item.name == "PlayButton" )
            {
                // The stage number is stored before the unlock check, so a locked choice still
                // changes DataHandler's stage.
                DataHandler.SetStageNo( GameObject.Find( "StageSelection(Clone)" ).GetComponent< StageGUIItemManager >().GetPageNo() + 1 );
                // The stored value is clamped to 1 through 4 for the comparison only.
                int _stageNo = Mathf.Clamp( DataHandler.GetStageNo(), 1, 4 );
                int _maxStageNo = GameObject.Find("StageSelection(Clone)").GetComponent<StageGUIItemManager>()._iMaxCleareStage;
                
                // For example, page 2 gives stage 3. With a maximum of 2 nothing happens, and the
                // sub screen stays open.
                if ( _maxStageNo >= _stageNo )
                {
                    subScreen.closeScreenManager();
                    _screenManager.LoadScreen ( "LevelSelectionPage" );
                }
            }
        }
    }

    private void Update()
    {
        if ( Input.GetKeyDown ( KeyCode.Escape ) && ( meState == eGUI_ITEMS_MANAGER_STATE.Settled ) )
        {
            _screenManager.LoadScreen("MainMenu");
            subScreen.closeScreenManager();
        }
    }
    
    public override void OnEntryAnimationCompleted()
    {

    }
}
