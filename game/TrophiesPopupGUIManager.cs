/*
 * Shows the stored current trophy in a popup. Trophy n uses element n-1 of both texture arrays,
 * one for the image and one for the name. Clicks are handled only after the entry animation has
 * settled. The close button returns to the play area GUI and lets the player move again.
 */
using UnityEngine;

public class TrophiesPopupGUIManager : GUIItemsManager{

    private ScreenManager script;
    private int _trophiesNo;
    public Texture[] _trophiesTexture;
    public Texture[] _trophiesImageTexture;

    public GameObject _trophiesTextureGO;
    public GameObject _trophiesNameObject;

    void Start()
    {
					_trophiesNo = 1;
		      // The stored value replaces the 1 set just before, so the stored trophy number
		      // decides the display.
		      _trophiesNo = DataHandler.GetCurrentTrophie();
        Init();
        // A trophy number of 0 or less leaves both textures as they were set in the scene.
        if ( _trophiesNo  > 0 ) {
            Debug.Log("Loading CurrentTrophies " +  _trophiesNo);
		          _trophiesTextureGO.guiTexture.texture = _trophiesImageTexture[ _trophiesNo - 1 ];
		          _trophiesNameObject.guiTexture.texture = _trophiesTexture[ _trophiesNo - 1  ];
        }
    }
    
    
    public override void OnSelectedEvent(GUIItem item)
    {
        // Clicks during the entry or exit animation are ignored.
        if (meState == eGUI_ITEMS_MANAGER_STATE.Settled)
        {
						
						
            if (item.name == "CloseButton")
            {
                _screenManager.LoadScreen("PlayAreaGui");


								// The player object must carry the Mumma tag, or this lookup fails
								// after the screen has already switched.
								GameObject.FindGameObjectWithTag( "Mumma" ).GetComponent<MummaMovementControler>().MakePlayerMoveable();
                
            }
        }
    }
    /// <summary>
    /// Empty overrides: nothing extra happens when the entry or exit animation ends.
    /// </summary>
    public override void OnExitAnimationCompleted()
    {
        
    }

    public override void OnEntryAnimationCompleted()
    {
               
    }
}
