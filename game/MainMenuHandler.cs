/*
 * Routes main-menu clicks to screens by item name and quits the application on Escape. Both clicks
 * and Escape are acted on only while meState is Settled.
 */
using UnityEngine;

public class MainMenuHandler : GUIItemsManager {
	public GameObject _stageSelection;
	// Use this for initialization
	void Start () 
	{
		Init();
	}
	
	public  override void OnSelectedEvent (GUIItem item)
	{
		if(meState == eGUI_ITEMS_MANAGER_STATE.Settled)
		{
			if(item.name == "Play")
			{
				_screenManager.LoadScreen("StageSelectionBG");
			}
			
			else if(item.name == "Shop")
			{
				_screenManager.LoadScreen("ShopScene");
			}
			
			else if(item.name == "Story")
			{
				_screenManager.LoadScreen("Story");
			}
			
			else if(item.name == "Option")
			{
				_screenManager.LoadScreen("Option");
			}
			
			else if(item.name == "Trophies"){
				_screenManager.LoadScreen("Trophies");
			}
			
			
		}
		
	}
	
	
	/// <summary>
	/// Escape is ignored unless meState is Settled, the same gate the click handler uses.
	/// </summary>
	void Update () {
	if(Input.GetKeyDown(KeyCode.Escape) && meState == eGUI_ITEMS_MANAGER_STATE.Settled)
		{		
			Application.Quit();
		}
	}
	
	/// <summary>
	/// Replaces the base reaction to the end of the entry animation with a console print.
	/// </summary>
	public override void OnEntryAnimationCompleted ()
	{
		print("Adsss");
	}
	
	
}
