/*
 * Builds the level selection page for the current stage and starts a chosen level. Start reads the
 * stage number and its cleared-level count from DataHandler. StarsAndButtonViewManage then marks
 * that many buttons as cleared and fills in their earned stars. Each stage holds 20 levels, so
 * button n of stage s maps to global level 20 * (s - 1) + n. A button starts play through
 * GameManager.StartLevel only if its number does not exceed _levelNo.
 */
using UnityEngine;

public class LevelSelectionManager : GUIItemsManager
{
    public Texture[] _topText;
    public Texture _clearButton;

    public Texture _starTexture;
    /// <summary>
    /// Number of cleared levels in the current stage. After Start it is at least 1, so level 1 can
    /// always be selected.
    /// </summary>
    public int _levelNo = 0;

    public GameObject[] _buttonObject;
    public GameObject _levelManager;

    public GameObject _gamePlay;

    public int[] _starNoatLevel;
    public GameObject _stageName;
    void Start()
    {
        Init();
        // Only stages 1 to 4 are read. Any other stage number keeps the value set in the
        // inspector.
        switch ( DataHandler.GetStageNo() )
        {
            case 1:
                _levelNo = DataHandler.GetClearedLevelStage1();
                break;

            case 2:
                _levelNo = DataHandler.GetClearedLevelStage2();
                break;

            case 3:
                _levelNo = DataHandler.GetClearedLevelStage3();
                break;

            case 4:
                _levelNo = DataHandler.GetClearedLevelStage4();
                break;
        }
  
        StarsAndButtonViewManage();

        // Applied after the buttons are drawn, so with no cleared levels no button shows as
        // cleared, yet level 1 stays selectable.
        if ( _levelNo == 0 )
        {
            _levelNo = 1;
        }
    }

    private void StarsAndButtonViewManage()
    {
        // Loops over cleared buttons only. For example, stage 2 with 3 cleared reads stars for
        // global levels 21, 22 and 23 and marks buttons 0 to 2.
        for ( int i = 0 ; i < _levelNo ; i++ )
        {
            int _noOfStars = DataHandler.GetStarCountOnLevel( i + 1 + ( 20 * ( DataHandler.GetStageNo() - 1 ) ) );
            SetTextureToBotton( _buttonObject[ i ] , _clearButton );
            
            Transform[] levelSelection = _buttonObject[ i ].GetComponentsInChildren< Transform >();
            
            Transform star1 = null;
            Transform star2 = null;
            Transform star3 = null;
            
            // Star children are searched for only when _starNoatLevel has entries. Otherwise star1
            // to star3 stay null.
            if ( _starNoatLevel.Length > 0 )
            {
                for ( int j = 0 ; j < ( levelSelection.Length ) ; j++ )
                {
                    if ( 
                        levelSelection[ j ].name == "Star1" 
                    )
                    {
                        star1 = levelSelection[ j ];
                    }
                    if ( 
                        levelSelection[ j ].name == "Star2" 
                    )
                    {
                        star2 = levelSelection[ j ];
                    }
                    if ( 
                        levelSelection[ j ].name == "Star3" 
                    )
                    {
                        star3 = levelSelection[ j ];
                    }
                }
            }

            // Fills the first N star slots with _starTexture for N earned stars. Counts outside 0
            // to 3 change nothing.
            switch ( _noOfStars )
            {
                case 0:
                    //no stars display
                    break;
                
                case 1:
                    star1.guiTexture.texture = _starTexture;
                    break;

                case 2:
                    star1.guiTexture.texture = _starTexture;
                    
                    star2.guiTexture.texture = _starTexture;
                    break;
                
                case 3:
                    star1.guiTexture.texture = _starTexture;
                    star2.guiTexture.texture = _starTexture;
                    star3.guiTexture.texture = _starTexture;
                    break;
            }
        }

        // _topText is indexed by stage, so stage 1 uses element 0.
        _stageName.guiTexture.texture = _topText[ ( DataHandler.GetStageNo() - 1 ) ];
    }

    public override void OnSelectedEvent(GUIItem item)
    {
        if ( meState == eGUI_ITEMS_MANAGER_STATE.Settled )
        {
            int lev = 0;
            // Button names are parsed as level numbers. A name that does not parse leaves lev at
            // 0.
            int.TryParse ( item.name , out lev );
            if ( item.name == "Back" )
            {
                _screenManager.LoadScreen ( "StageSelectionBG" );
            }
            else
                if ( lev <= _levelNo )
                {
                    if ( item.name != "Back" )
                    {
                        // For example, stage 3 with button "7" gives 20 * 2 + 7 = 47, which is
                        // stored as the current level before play starts.
                        int LevelNo = 20 * ( DataHandler.GetStageNo() - 1 ) + lev;
                        DataHandler.SetCurrentlevel ( LevelNo );
                        GameObject.Find ( "GameManager" ).GetComponent< GameManager >().StartLevel ();    
                    }
                }
                else
                {
                    Debug.Log ( "In Level Selection Page  not permited..........." + item.name ); 
                }
        }
    }

    private void SetTextureToBotton( GameObject go , Texture tx )
    {
        // The visible texture is always _clearButton, whatever tx is passed in.
        go.guiTexture.texture = _clearButton;
        
        // All four button states are set to the same texture, so hover and selection do not change
        // how a cleared button looks.
        go.GetComponent< GUIItemButton >()._texSelectedState = tx as Texture2D;
        go.GetComponent< GUIItemButton >()._texDisabledState = tx as Texture2D;
        go.GetComponent< GUIItemButton >()._texHoverState = tx as Texture2D;
        go.GetComponent< GUIItemButton >()._texNormalState = tx as Texture2D;
    }

    private void Update()
    {
        // Escape acts like "Back", but only once the screen has settled.
        if ( Input.GetKeyDown ( KeyCode.Escape ) && ( meState == eGUI_ITEMS_MANAGER_STATE.Settled ) )
        {
            _screenManager.LoadScreen ( "StageSelectionBG" );
        }
    }
    
    public override void OnEntryAnimationCompleted()
    {

    }
}
