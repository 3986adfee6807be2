/*
 * Controls the flow of a level. It loads the current or next level through the LoadLevelHandler on
 * the object named LevelManager and shows a help popup on certain levels. It handles completion
 * and failure, and pauses or resumes the player tagged Mumma. The one popup screen manager it
 * creates is kept so that every exit path can close it. The current level number lives in
 * DataHandler; CurrentLevel only mirrors it.
 */
using UnityEngine;

public class LevelManger : MonoBehaviour {

	private int CurrentLevel;

	public GameObject _GamePlaymanager;
	public GameObject _gamePlay;
	
	public GameObject _popSubScrenManager;
	public GameObject _popupGUI;
	
	private ScreenManager _subScreenPopup;
	
	// Use this for initialization
	void Start () {
		CurrentLevel = 0;
	}
	
	public void LoadCurrentLevel()
	{
		CurrentLevel = DataHandler.GetCurrentleve();
		// The loader is looked up by object name on each call, so renaming that object breaks
		// every load in this class.
		GameObject.Find( "LevelManager" ).GetComponent< LoadLevelHandler >().LoadLevelObstacle( CurrentLevel );
		GenereatePopup( CurrentLevel );
		
	}
	
	public void LoadNextLevel()
	{
		// The level number is saved before loading, so later reads of the current level by other
		// code return the new level.
		CurrentLevel = DataHandler.GetCurrentleve() + 1;
		DataHandler.SetCurrentlevel(  CurrentLevel );
		GameObject.Find( "LevelManager" ).GetComponent< LoadLevelHandler >().LoadLevelObstacle( CurrentLevel );
		
		GenereatePopup( CurrentLevel );

	}
	
	public void RestartLevel()
	{
		// A restart reloads the stored level without advancing it and closes any open help popup.
		GameObject.Find( "LevelManager" ).GetComponent< LoadLevelHandler >().LoadLevelObstacle( DataHandler.GetCurrentleve() );
		ClosePopup();
	}
	
	public void LevelCompleted()
	{
		_GamePlaymanager.GetComponent<GamePlayManager>().LevelClear();
		_gamePlay.GetComponent<GamePlaySound>().LevelClearSound();
		ClosePopup();
	}
	public void Levelfaild()
	{
		// Levels whose number leaves 10 when divided by 20 (10, 30, 50, ...) treat a failure as a
		// win. The player's movement components are removed, and the level-complete path runs
		// instead of the failure path.
		if( DataHandler.GetCurrentleve()%20 == 10 ) {
			Destroy( GameObject.FindGameObjectWithTag("Mumma").GetComponent<MummaMovementControler>() );
			Destroy( GameObject.FindGameObjectWithTag("Mumma").GetComponent<MummaMove>() );
			LevelCompleted();
			return;
		}
		_gamePlay.GetComponent<GamePlaySound>().LevelFieledSound();
		// Removing both movement components from the player object stops it from being driven
		// before the failure screen appears.
		Destroy( GameObject.FindGameObjectWithTag("Mumma").GetComponent<MummaMovementControler>() );
		Destroy( GameObject.FindGameObjectWithTag("Mumma").GetComponent<MummaMove>() );
		_GamePlaymanager.GetComponent<GamePlayManager>().LevelFailed();
		ClosePopup();
	}
	public void LevelfailedByStep()
	{
		// Same rule as for Levelfaild: on levels 10, 30, 50 and so on, running out of steps still
		// completes the level.
		if( DataHandler.GetCurrentleve()%20 == 10 ) {
			Destroy( GameObject.FindGameObjectWithTag("Mumma").GetComponent<MummaMovementControler>() );
			Destroy( GameObject.FindGameObjectWithTag("Mumma").GetComponent<MummaMove>() );
			LevelCompleted();
			return;
		}
		_gamePlay.GetComponent<GamePlaySound>().LevelFieledSound();
		Destroy( GameObject.FindGameObjectWithTag("Mumma").GetComponent<MummaMovementControler>() );
		Destroy( GameObject.FindGameObjectWithTag("Mumma").GetComponent<MummaMove>() );
		ClosePopup();
		// Unlike Levelfaild, this path does not call GamePlayManager.LevelFailed. It shows the
		// step-failed screen through OnLevelEnd.
		GameObject.Find( "GamePlay" ).GetComponent<OnLevelEnd>().StepFailed();
		
	}
	
	public void StopLevelPlay()
	{
		GameObject.Find( "LevelManager" ).GetComponent< LoadLevelHandler >().DistroyAllLevelObjects();
		ClosePopup();
	}
	
	public void PouseGamePlay()
	{
		// Pausing freezes the player and also closes any help popup that is open.
		GameObject.FindGameObjectWithTag( "Mumma" ).GetComponent<MummaMovementControler>().MakePlayerUnMoveable();
		ClosePopup();
	}
	
	
	public void Play_gamePlay()
	{
		// Resuming only lets the player move again. It does not reopen a popup.
		GameObject.FindGameObjectWithTag( "Mumma" ).GetComponent< MummaMovementControler >().MakePlayerMoveable();
	}
	
	
	void GenereatePopup( int lebvlno )
	{
		// Only levels 1, 2, 5, 11, 21, 22, 41 and 61 get a help popup. Any other level number gets
		// none.
		switch( lebvlno )
		{
		case 1:
			GeneratePopupScreen( lebvlno );
			break;
		case 2:
			GeneratePopupScreen( lebvlno );
			break;
		case 5 :
			GeneratePopupScreen( lebvlno );
			break;
		case 11:
			GeneratePopupScreen( lebvlno );
			break;
		case 21:
			GeneratePopupScreen( lebvlno );
			break;
		case 22:
			GeneratePopupScreen( lebvlno );
			break;
		case 41:
			GeneratePopupScreen( lebvlno );
			break;
		case 61:
			GeneratePopupScreen( lebvlno );
			break;			
		}
	}
	
	
	void GeneratePopupScreen( int n ){
		
		// The help content is filled in for level n before the popup screen manager is created, so
		// the new screen shows that level's help.
		_popupGUI.GetComponent< HelpPopupGUIItemManager > ().GeneratePopupForLevel( n );
		GameObject po = Instantiate( _popSubScrenManager ) as GameObject;
		// Keeping this reference lets ClosePopup close the popup later. A second popup replaces
		// the reference.
		_subScreenPopup = po.GetComponent< ScreenManager >();
	}
	
	void ClosePopup()
	{
		// Null until a popup has been created, so closing with no popup does nothing.
		if( _subScreenPopup != null ) {
			_subScreenPopup.closeScreenManager();
		}
	}
	
}
