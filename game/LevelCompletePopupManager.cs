/*
 * Saves the results of a cleared level and fills the level-complete popup. Start reads the stored
 * score before anything is written. It then adds the eaten cakes, raises the stored stars and
 * records a new high score with a sound. After that it fills the texts and stars and moves the
 * stage's cleared-level marker forward. Buttons and the R key restart the level or load the next
 * one, but only once the popup is Settled.
 */
using UnityEngine;

public class LevelCompletePopupManager : GUIItemsManager {
	public int _cakeNo;
	public int _levelNo;
	public int _starNo;
	public int _totalSteps;
	public int _score;
	public float _time;
	public bool _isHighScore;
	public GameObject _cakeNoObject;
	public GameObject _levelNoObject;
	public GameObject _star1Object;
	public GameObject _star2Object;
	public GameObject _star3Object;
	public GameObject _totalStepsObject;
	public GameObject _scoreObject;
	public GameObject _timeObject;
	public GameObject _highScoreObject;
	public Texture _star;
	public GameObject _levelManager;
	public GameObject _SoundManager;
	void Start(){
		int  lLevelNo = DataHandler.GetCurrentleve ();
		// Read before SetLevelScore below, so the comparison uses the score from earlier plays.
		int lPreviouseScore =DataHandler.GetLevelScore (lLevelNo);
		Init ();
		DataHandler.SetTotalEatenCake (DataHandler.GetTotalEatenCake () + _cakeNo);
		// With <= an equal count is rewritten and a lower one is ignored, so stored stars never
		// drop.
		if (DataHandler.GetStarCountOnLevel (lLevelNo) <= _starNo) {
			DataHandler.SetStarCountOnLevel(lLevelNo, _starNo );
		} 
		// A tie is not a high score; only a strictly larger score is saved.
		if (lPreviouseScore < _score) {
			_isHighScore =true;
			DataHandler.SetLevelScore(lLevelNo, _score );
			_SoundManager = GameObject.Find("GamePlaySound");
			_SoundManager.GetComponent<GamePlaySound>().HighScoreSound();
		} else {
			_isHighScore =false;
		}
		InisialiseLevelCompletePopup ();
		// The stage comes from _levelNo/20, for example level 25 gives case 1 and stores 25%20+1 =
		// 6 for stage 2. The marker moves only when it is unset (0) or this level's index within
		// the stage is not below it.
		switch (_levelNo/20) {
		case 0:
			if(_levelNo%20 >= DataHandler.GetClearedLevelStage1() || DataHandler.GetClearedLevelStage1() == 0)
			DataHandler.SetClareLevelStage1(_levelNo+1);break;
		case 1:
			if(_levelNo%20 >= DataHandler.GetClearedLevelStage2() || DataHandler.GetClearedLevelStage2() == 0)
				DataHandler.SetClareLevelStage2(_levelNo%20+1);break;
		case 2:
			if(_levelNo%20 >= DataHandler.GetClearedLevelStage3()  || DataHandler.GetClearedLevelStage3() == 0)
				DataHandler.SetClareLevelStage3(_levelNo%20+1);break;
		case 3:
			if(_levelNo%20 >= DataHandler.GetClearedLevelStage4() || DataHandler.GetClearedLevelStage4() == 0)
				DataHandler.SetClareLevelStage4(_levelNo%20+1);break;
		}
	}
	void InisialiseLevelCompletePopup(){
		Debug.Log ("Stars On Level");
		_cakeNoObject.guiText.text = string.Empty + _cakeNo;
		// Shown as stage - level, so 20 gives "1 - 20" and 21 gives "2 - 1".
		_levelNoObject.guiText.text = string.Empty + (1+ (_levelNo-1)/20)+" - "+((_levelNo-1)%20+1);
		// Stars fill from the first one up; a count outside 1–3 leaves all three unchanged.
		switch (_starNo) {
		case 1:_star1Object.guiTexture.texture = _star;break;
		case 2:_star2Object.guiTexture.texture = _star;
			_star1Object.guiTexture.texture = _star;break;
		case 3:_star1Object.guiTexture.texture = _star;
			_star2Object.guiTexture.texture = _star; 
			_star3Object.guiTexture.texture = _star;break;
		}
		 
		_totalStepsObject.guiText.text = string.Empty + _totalSteps;
		_scoreObject.guiText.text = string.Empty + _score;
		if (_isHighScore) {
			_highScoreObject.SetActive(true);
		}
		_timeObject.guiText.text = string.Empty + _time;
	}
	public override void OnSelectedEvent(GUIItem item) 
	{
		// Clicks are ignored until the popup has settled.
		if(meState == eGUI_ITEMS_MANAGER_STATE.Settled)
		{
			if(item.name == "Restart")
			{
				GameObject.Find("LevelManager").GetComponent<LevelManger>().RestartLevel();
				_screenManager.LoadScreen("PlayAreaGui");
			}
			if(item.name == "Next")
			{
				GameObject.Find("LevelManager").GetComponent<LevelManger>().LoadNextLevel();
				_screenManager.LoadScreen("PlayAreaGui");
			}
		}
	}
 	public override void OnEntryAnimationCompleted()
	{
		Debug.Log("Calling Add");
		
	}
	void Update(){
		// R restarts the level, the same as the Restart button, and is also blocked until settled.
		if (Input.GetKeyDown (KeyCode.R) && meState == eGUI_ITEMS_MANAGER_STATE.Settled) {
			GameObject.Find("LevelManager").GetComponent<LevelManger>().RestartLevel();
			_screenManager.LoadScreen("PlayAreaGui");
		}
	}
}
