using UnityEngine;
using System.Collections;

/*
 * Handles timer On Game play ;Gsme play initianlisation
 * Keeps Vlaue of Total Cake eaten STter steps.
 * 
 * 
 */
public class GamePlayManager:MonoBehaviour {
	public GameObject _T_cakeScore;			// cake eaten
	public GameObject _timerObject;			// Timer Object
	public GameObject _T_Steps;				// Step Remaining
	public GameObject _T_levelNo;			// Level numnber
	public GameObject _playScreenManager;	//Play Area UI 
	public GameObject _levelManager;		// Reference to LevelManager
	public GameObject _playHud;				// UI on play 
	public GameObject _clearScreen;			// Reference to Clear UI
	public int _stepRemaing ;				// Value of step Remaining
	public int _cakeScore;					// Total Cake Eaten
	public int cakeNo;						//total Cake on level.
	public int _time;						// elapsed Time
	private float m_timer;					//timer
	public bool _isGamePouse;				// pouse GAme
	void Start () {
	
	}
	/// <summary>
	/// The timer only runs while a "T_Time" text object exists in the scene.
	/// </summary>
	void Update(){
/*
 * Update timer Text.
 */
			if ( GameObject.Find ("T_Time") != null) {
				m_timer += Time.deltaTime;
				_time = (int)m_timer;
				// Formats whole seconds as minutes and seconds. For example, 75 shows "1 : 15";
				// seconds are not zero-padded.
				GameObject.Find ("T_Time").guiText.text = string.Empty + _time / 60 + " : " + _time % 60;
			}
	}
/*
* set Level clear popup
 */
	public void LevelClear() {
		// Waits 1 second before the clear popup; mode 2 means cleared.
		StartCoroutine(Wait(1.0f,2));
	}
/*
 * Befor Popup comes we should wait 
 */
	 IEnumerator Wait(float sec_Time,int i) {
		yield return new WaitForSeconds (sec_Time);
       // Mode 1 is failed, mode 2 is cleared. Any other value does nothing after the wait.
       if (i == 1) {
			//show level failed
			GameObject.Find ("PlayAreaScreenmanager(Clone)").GetComponent<ScreenManager> ().LoadScreen ("LevelFailed");
			gameObject.GetComponent<OnLevelEnd>().DieFailed();
		}
		if (i == 2) {
			//ShowPopup
			GetComponent<OnLevelEnd>().GenerateLevelCleraPopup();
		}
	}
  /*Calling from Level Manager for player dead due to step 0
   * 
   */
	public void LevelFailed() {
		// Waits 2.3 seconds so the death can play out before the failed screen appears.
		StartCoroutine(Wait(2.3f,1));

	}
/*
 * Setting up screen text for gamePlau
 */
	public void InitialiseScreenText() {
		// When resuming from pause, the remaining step count and the cake score are kept. Otherwise
		// the steps are reloaded from the level's maximum and the score starts at 0.
		if (!_isGamePouse) {
			_stepRemaing = GameObject.Find ("LevelManager").GetComponent<LeveldataReader> ().GetMaxSteps (DataHandler.GetCurrentleve ());
			_cakeScore = 0;
		}
		_isGamePouse = false;
		_T_cakeScore.guiText.text = _cakeScore == 0 ? "000" : string.Empty + _cakeScore;
		if (GameObject.Find ("T_CakeScore")) {
			GameObject.Find ("T_CakeScore").guiText.text = _T_cakeScore.guiText.text;
		}
		_T_Steps.guiText.text = string.Empty+_stepRemaing;
		if (GameObject.Find ("T_StepRemaining")) {
			GameObject.Find ("T_StepRemaining").guiText.text = string.Empty+_stepRemaing;
		}
		// Position 0 within a stage is the stage's 20th level, so it is shown as "N - 20" using
		// the stored stage number.
		if ((DataHandler.GetCurrentleve () % 20) != 0) {
			_T_levelNo.guiText.text = string.Empty+(1+(DataHandler.GetCurrentleve () / 20)) + " - " + (DataHandler.GetCurrentleve () % 20);
		} else {
			switch(DataHandler.GetStageNo()){
			case 1:_T_levelNo.guiText.text ="1"+" - "+"20";break;
			case 2: _T_levelNo.guiText.text ="2"+" - "+"20";break;
			case 3: _T_levelNo.guiText.text ="3"+" - "+"20";break;
			case 4:_T_levelNo.guiText.text ="4"+" - "+"20";break;
		}
		
		}
	
	}
	/// <summary>
	/// Called once per move. _isCake adds 1000 points and reduces the count of cakes left.
	/// </summary>
	public void UpdateScreenTextData(bool _isCake) {
		if (_isCake) {
			_cakeScore += 1000;
			GameObject.Find("T_CakeScore").guiText.text = string.Empty + _cakeScore;
			cakeNo--;
		}
			// On the last step with cakes still left, a stored extra step is used up if one is
			// available, before the level is failed.
			if (_stepRemaing - 1 == 0 && cakeNo != 0) {
				int lStepAdditon = DataHandler.GetAdditionalSteps();
				// A stored count of 1–20 is spent one at a time, and the step counter does not go
				// down while it lasts.
				if (lStepAdditon > 0 && lStepAdditon<= 20) {
					DataHandler.SetAdditionalSteps(lStepAdditon-1);
				GameObject.Find("T_StepRemaining").guiText.text = "A "+lStepAdditon;
					return;
			   }
			// A count above 9999 is treated as unlimited. It is never decremented.
			if (lStepAdditon > 9999) {
				GameObject.Find ("T_StepRemaining").guiText.text = "A - U";
					return;
				}
				GameObject.Find ("LevelManager").GetComponent<LevelManger> ().LevelfailedByStep ();

		}
			// Still runs after LevelfailedByStep, so the counter reaches 0.
			_stepRemaing--;
			GameObject.Find ("T_StepRemaining").guiText.text = string.Empty + _stepRemaing;

	}
	public void InitClearScreen() {
	}
	public void RestartTimer() {
			m_timer = 0;
		}

}
