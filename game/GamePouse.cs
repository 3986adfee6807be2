/*
 * Pause-screen menu: once the item manager has settled, button presses and keys switch screens and
 * drive the game and level managers. Resuming (the Play button or Return) and restarting (the
 * Restart button or R) follow one order: load the play HUD screen, start gameplay on GameManager,
 * then tell LevelManager to resume or restart the level. Quitting stops the level, returns to the
 * menu scene and closes the screen manager.
 */
using UnityEngine;

public class GamePouse : GUIItemsManager
{
    private GameObject _gameManager;

    #region MonoBehavior Methode

    void Start()
    {
        Init();
        // Cached once here for the resume and restart paths; it is found by name, so the scene
        // must hold an object called GameManager.
        _gameManager = GameObject.Find("GameManager");
    }
    public override void OnSelectedEvent(GUIItem item)
    {
        // Clicks are ignored unless the manager is in its Settled state, so presses during screen
        // transitions do nothing.
        if (meState == eGUI_ITEMS_MANAGER_STATE.Settled)
        {
            if (item.name == "Option")
            {
                _screenManager.LoadScreen("Option");
            }
            if (item.name == "Play")
            {
                _screenManager.LoadScreen("PlayAreaGui");
                _gameManager.GetComponent<GameManager>().GamePlayStart();
                GameObject.Find("LevelManager").GetComponent<LevelManger>().Play_gamePlay();
            }
            if (item.name == "Restart")
            {
                _screenManager.LoadScreen("PlayAreaGui");
                _gameManager.GetComponent<GameManager>().GamePlayStart();
                GameObject.Find("LevelManager").GetComponent<LevelManger>().RestartLevel();
            }
            if (item.name == "Quite")
            {
                GameObject.Find("LevelManager").GetComponent<LevelManger>().StopLevelPlay();
                GameObject.Find("GameManager").GetComponent<GameManager>().StartMenuScene(); 
				/*destoying created pooup screen*/
                _screenManager.closeScreenManager();               
                
            }
            if (item.name == "Help")
            {
                _screenManager.LoadScreen("TipsAndTricks");
            }
        }
    
    }
    // Update is called once per frame
    void Update () 
    {
        
         // Keyboard shortcuts repeat the Play and Restart button paths under the same Settled
         // check.
         if (Input.GetKeyDown(KeyCode.Return)&&meState == eGUI_ITEMS_MANAGER_STATE.Settled)
         {
             _screenManager.LoadScreen("PlayAreaGui");
             _gameManager.GetComponent<GameManager>().GamePlayStart();
             GameObject.Find("LevelManager").GetComponent<LevelManger>().Play_gamePlay();
             
         }
         if (Input.GetKeyDown(KeyCode.R) && meState == eGUI_ITEMS_MANAGER_STATE.Settled)
         {
             _screenManager.LoadScreen("PlayAreaGui");
             _gameManager.GetComponent<GameManager>().GamePlayStart();
             GameObject.Find("LevelManager").GetComponent<LevelManger>().RestartLevel();
         }

    }
     
    public override void OnEntryAnimationCompleted() 
    {
       Debug.Log("Calling Add");

    }
    #endregion
}
