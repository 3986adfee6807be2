/*
 * Ends a level on the play screen. For a clear, it fills LevelCompletePopupManager with the level
 * number, stars, steps used, score, time and cakes, then loads the LevelClearPopup screen. For a
 * failure, it sets the failed-popup flags that tell running out of steps from dying. Data comes
 * from DataHandler, LeveldataReader and the GamePlayManager on the same object.
 */
using UnityEngine;

public class OnLevelEnd : MonoBehaviour {

	public GameObject _levelCleraPopup;
	public GameObject _levelFailedPopup;
	
	
	// Use this for initialization
	void Start () {
	
	}
	
	public void GenerateLevelCleraPopup()
	{
		
		// The popup fields are filled before the screen loads, so the screen shows this level's
		// values.
		InitialiseLevelClearPopup();
		
		// The screen manager is found by its clone object name, so it must already have been
		// instantiated from the PlayAreaScreenmanager prefab.
		GameObject.Find( "PlayAreaScreenmanager(Clone)" ).GetComponent<ScreenManager>().LoadScreen( "LevelClearPopup" );
		
	}
	
	
	
	void InitialiseLevelClearPopup()
	{
		
		
		_levelCleraPopup.GetComponent< LevelCompletePopupManager> ()._levelNo = DataHandler.GetCurrentleve();
		_levelCleraPopup.GetComponent< LevelCompletePopupManager> ()._starNo = CalculateStarNo();
		// Steps used are the level's maximum steps minus the steps left. For example, a maximum of
		// 20 with 6 left gives 14.
		_levelCleraPopup.GetComponent< LevelCompletePopupManager> ()._totalSteps = GameObject.Find( "LevelManager" ).GetComponent<LeveldataReader>().GetMaxSteps( DataHandler.GetCurrentleve()  ) - gameObject.GetComponent<GamePlayManager>()._stepRemaing;
		_levelCleraPopup.GetComponent< LevelCompletePopupManager> ()._score = CalculateScore();
		_levelCleraPopup.GetComponent< LevelCompletePopupManager> ()._time = gameObject.GetComponent<GamePlayManager>()._time;
		// Integer division turns the cake score into a count. For example, 3500 gives 3.
		_levelCleraPopup.GetComponent< LevelCompletePopupManager> ()._cakeNo = gameObject.GetComponent<GamePlayManager>()._cakeScore/1000;
		
	}
	
	int CalculateStarNo()
	{
		int currentLevel = DataHandler.GetCurrentleve();
		
		// Levels 10, 30, 50 and 70 give 3 stars. Other levels are rated by steps left, using the
		// level number divided by 21. A remainder below 10 gives 1 star for 0 to 2 steps, 2 for 3
		// or 4, and 3 for 5 or more. A remainder above 10 gives 1 star below 5, 2 for 5 to 8, and
		// 3 for 9 or more. A remainder of exactly 10, as for level 31, reaches the final return
		// and gives 3.
		switch( currentLevel )
		{
			case 10:
				return 3;
			
			case 30:
				return 3;
			
			case 50 : 
				return 3;
			
			case 70:
				return 3;
		default:
			int tStep = gameObject.GetComponent<GamePlayManager>()._stepRemaing;
			
			if( ( currentLevel%21 ) < 10 )
			{
				if( tStep == 0 || tStep == 1 || tStep == 2 ) {
					return 1;
				}
				
				if( tStep == 3 || tStep == 4 ) {
					return 2;
				}
				
				if( tStep >= 5 ) {
					return 3;
				}
			}
			
			
			if( ( currentLevel%21 ) > 10 ) {
				
				if( tStep < 5 ) {
					return 1;
				}
				
				if( tStep > 4 && tStep < 9 ) {
					return 2;
				}
				
				if( tStep > 8 ) {
					return 3;
				}
				
				
			}
		break;
		}
		
		return 3;	
		
	}
	
	int CalculateScore()
	{
		int timeScore;
		
		
		// The time bonus counts down from 300 and stops at 0. For example, 120 seconds gives 180.
		if( gameObject.GetComponent<GamePlayManager>()._time < 300 )
		{
			timeScore = 300 - gameObject.GetComponent<GamePlayManager>()._time;
		}else{
			timeScore = 0;
		}
		
		int wastedStepScore  = gameObject.GetComponent<GamePlayManager>()._stepRemaing * 100;
		
		int cakeScore = gameObject.GetComponent<GamePlayManager>()._cakeScore;
		
		int _byPassesstepScore;
		
		int currentLevel = DataHandler.GetCurrentleve(); 
		// For example, level 12 finished in 120 seconds with 4 steps left and a cake score of 2000
		// scores 180 + 400 + 2000 + 0 = 2580. The four special levels add 1000.
		if( currentLevel  == 10 || currentLevel == 30 || currentLevel == 50 || currentLevel == 70 )
		{
			_byPassesstepScore = 1000; 
		}else{
			_byPassesstepScore = 0;
		}
		
		return timeScore + wastedStepScore + cakeScore + _byPassesstepScore;
	}
	
	
	
	public void StepFailed()
	{
		_levelFailedPopup.GetComponent<LevelFailedGUIItemManager>().isFailed = true;
		_levelFailedPopup.GetComponent<LevelFailedGUIItemManager>().isDie = false;
		// The flags are set before the screen loads, so the failed screen reads them as a step
		// failure.
		GameObject.Find( "PlayAreaScreenmanager(Clone)" ).GetComponent<ScreenManager>().LoadScreen( "LevelFailed" );
	}
	
	
	public void DieFailed()
	{
		// Only sets the flags for a death. It loads no screen, so another caller must show the
		// failed screen.
		_levelFailedPopup.GetComponent<LevelFailedGUIItemManager>().isFailed = false;
		_levelFailedPopup.GetComponent<LevelFailedGUIItemManager>().isDie = true;
		
	}
}
