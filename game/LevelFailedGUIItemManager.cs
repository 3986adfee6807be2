/*
 * Shows the screen for a lost level, either after a death or after a failure. Start clears all
 * five immunity counters on PlayerManager and calls Init. Then it plays a death or failure
 * animation on _mumma through the main camera's TextureAnimation and picks a matching message and
 * tip. Buttons work only when the screen has settled and that animation has stopped. They restart
 * the level, open the shop or go back to the menu.
 */
using UnityEngine;

public class LevelFailedGUIItemManager : GUIItemsManager {
	public GameObject _shopScreen;
	public Texture[] _textFailedInfo;
	public Texture[] _dieAnimation;
	public Texture[] _failedAnimation;
	public GameObject _mumma;
	public bool isDie;
	public bool isFailed;
	public GameObject _levelManagerObject;
	public GameObject _textTexture;
	public GameObject _tipTextureObject;
	public Texture[] _tipTexture;

	void Start(){
		_levelManagerObject = GameObject.Find("LevelManager");
		_levelManagerObject.GetComponent<PlayerManager>()._allObstacleImunity = 0;
		_levelManagerObject.GetComponent<PlayerManager>()._allTroatImunity = 0;
		_levelManagerObject.GetComponent<PlayerManager>()._bombImunity = 0;
		_levelManagerObject.GetComponent<PlayerManager>()._RedthroatImunity = 0;
		_levelManagerObject.GetComponent<PlayerManager>()._throatImunity  = 0;
		Init ();
		if (isDie) {
				Camera.main.GetComponent<TextureAnimation>().StartTextureAnimationWthoughtCakkBack(_mumma,_dieAnimation,1);
				_textTexture.guiTexture.texture = _textFailedInfo[1];
			// Random.Range with ints leaves out the upper bound, so a death shows tip 0 or 1; tip
			// 2 is kept for failures.
			_tipTextureObject.guiTexture.texture = _tipTexture[Random.Range(0,2)];
		}
		// If both flags are set, the failure textures replace the death ones.
		if (isFailed) {
			Camera.main.GetComponent<TextureAnimation>().StartTextureAnimationWthoughtCakkBack(_mumma,_failedAnimation,1);
			_textTexture.guiTexture.texture = _textFailedInfo[0];
			_tipTextureObject.guiTexture.texture = _tipTexture[2];
		}
		 
	}
	void AnimationFinish(){
	}
	public override void OnSelectedEvent(GUIItem item)
	{	
		if(meState == eGUI_ITEMS_MANAGER_STATE.Settled && !Camera.mainCamera.GetComponent<TextureAnimation>()._isAnimation)
		{
			if(item.name == "Repete")
			{
				RepetePlay();
			}
			if(item.name == "Shop")
			{ 
				// Index 1 is set on the shop before the screen is loaded.
				_shopScreen.GetComponent<ShopScreenManager>()._indexNo =1;
				_screenManager.LoadScreen("ShopScene");
			}
			if(item.name == "Level")
			{
				LoadLevel();
			}
		} 
	}
	void Update(){
		// Unlike the buttons, R restarts at any time, even during the animation.
		if (Input.GetKeyDown (KeyCode.R)) {
			RepetePlay();
		}
	   if (Input.GetKeyDown (KeyCode.Escape)) {
		}
	}
	void RepetePlay(){
		GameObject.Find("LevelManager").GetComponent<LevelManger>().RestartLevel();
		_screenManager.LoadScreen("PlayAreaGui");
	}
	void LoadLevel(){
		// Level play is stopped before the menu scene starts, and then this screen manager is
		// closed.
		GameObject.Find("LevelManager").GetComponent<LevelManger>().StopLevelPlay();
		GameObject.Find("GameManager").GetComponent<GameManager>().StartMenuScene();
		_screenManager.closeScreenManager();
	}
	public override void OnEntryAnimationCompleted()
	{
		Debug.Log("Calling Add");
	}
}
