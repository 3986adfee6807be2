/*
 * Switches the game between the main menu and gameplay. Gameplay is hidden by scaling its root
 * object to zero and shown by restoring the scale captured in Start. The gameplay screen is
 * instantiated once at startup and kept inactive. StartLevel hides the menu and the level
 * selection page, then ActivatePlay loads the current level through LevelManger and switches the
 * music. StartMenuScene reverses this, so StartLevel must have run first, because it is the only
 * place that looks up the level selection page.
 */
using UnityEngine;

public class GameManager : MonoBehaviour
{
    public GameObject _GamePlayScreen;
    public GameObject _mainMenuScreen;
    public GameObject _gamePlayObject;
    bool isPlayScene;
    public GameObject _levelManagerGO;
    GameObject _currentGamePlayScreen;
    GameObject _levelSelectionPage;
    public GameObject _gameMusic;
    public GameObject _mainScreen;
    bool mb_loading;
    int val;

    /// <summary>
    /// Scale of the gameplay object as set in the scene, read before it is zeroed so it can be
    /// restored on each level start.
    /// </summary>
    Vector3 _gamePlayScale;

    void Start()
    {
        _gamePlayScale = _gamePlayObject.transform.localScale;
        val = 0;
        Application.targetFrameRate = 60;
        _mainMenuScreen.SetActive ( true );

        _currentGamePlayScreen = Instantiate ( _GamePlayScreen ) as GameObject;
        _currentGamePlayScreen.SetActive ( false );
        
        // A zero scale hides the gameplay object without deactivating it.
        _gamePlayObject.transform.localScale = Vector3.zero;
        _gameMusic.GetComponent< GameMusic >().SetMainMenuMusic();
        
        Application.targetFrameRate = 60;
    }

    public bool IsPlayScene()
    {
        return isPlayScene;
    }

    public void StartLevel()
    {
        _mainMenuScreen.SetActive ( false );

        // The page is looked up by its clone name, so it must already have been instantiated by
        // the screen manager.
        _levelSelectionPage = GameObject.Find ( "LevelSelectionPage(Clone)" );
        _levelSelectionPage.SetActive ( false );

        // Only instantiated again if the instance from Start has been destroyed.
        if ( _currentGamePlayScreen == null )
        {
            _currentGamePlayScreen = Instantiate ( _GamePlayScreen ) as GameObject;
        }

        ActivatePlay();
    }
	
	// Update is called once per frame
	void Update () {
	}

    void ActivatePlay()
    {
        _gamePlayObject.transform.localScale = _gamePlayScale;
        _currentGamePlayScreen.SetActive ( true );
        // The screen is activated before the level is loaded, so the level loads into a visible
        // gameplay screen.
        _levelManagerGO.GetComponent< LevelManger >().LoadCurrentLevel();
        
        isPlayScene = true;
        _gameMusic.GetComponent< GameMusic >().SetPlayMusic();
        mb_loading = false;
    }

    public void StartMenuScene()
    {
        _mainMenuScreen.SetActive ( true );

        _currentGamePlayScreen.SetActive ( false );
        _gamePlayObject.transform.localScale = Vector3.zero;
        _levelSelectionPage.SetActive ( true );
        isPlayScene = false;
        _gameMusic.GetComponent<GameMusic>().SetMainMenuMusic();

        // The level selection page is loaded again after being reactivated above, so returning
        // from play lands on level selection and not on the main menu.
        _mainScreen.GetComponent< ScreenManager >().LoadScreen ( "LevelSelectionPage" );
    }

    public void GamePlayPouse()
    {
    }

    /// <summary>
    /// Restores the saved scale, which shows gameplay again after it was hidden by scaling to zero.
    /// </summary>
    public void GamePlayStart()
    {
        _gamePlayObject.transform.localScale = _gamePlayScale;
    }
}
