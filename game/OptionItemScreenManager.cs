/*
 * Options screen that moves to other screens and switches music and sound. Start looks up the
 * SoundManager object by name, and the four on/off buttons use that reference. Back loads the
 * pause screen when GameManager reports a play scene and the main menu otherwise.
 */
using UnityEngine;

public class OptionItemScreenManager : GUIItemsManager {
	GameObject  _soundManager;
	// Use this for initialization
	void Start () {

		Init();
		// Looked up once after Init; clicks reuse this reference instead of searching again.
		_soundManager = GameObject.Find("SoundManager");
	}

	public override void OnSelectedEvent (GUIItem item)
	{
		if(meState == eGUI_ITEMS_MANAGER_STATE.Settled)
		{
			if(item.name == "Back")
			{
				if(GameObject.Find("GameManager").GetComponent<GameManager>().IsPlayScene())
					_screenManager.LoadScreen("GamePouseScreen");
				else
					_screenManager.LoadScreen("MainMenu");
			}
			if(item.name == "Creadit")
			{
				_screenManager.LoadScreen("MelvinorGamesPageGUI");
			}
			
			if(item.name == "Help")
			{
				_screenManager.LoadScreen("Help");
			}
			
			if(item.name == "MusicOn")
			{
				_soundManager.GetComponent<SoundManager>().StartMusic();	
			}
			if(item.name == "MusicOff")
			{
				_soundManager.GetComponent<SoundManager>().StopMusic();
			}
			if(item.name == "SoundOn")
			{
				_soundManager.GetComponent<SoundManager>().PlaySound();	
			}
			if(item.name == "SoundOff")
			{
				_soundManager.GetComponent<SoundManager>().StopSound();
			}
		}
	}
	
	public override void OnEntryAnimationCompleted ()
	{
		
	}
}
