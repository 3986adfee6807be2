/*
 * Loads the HowToPlay, Controles or Option screen according to the clicked item's name. Clicks are
 * ignored while meState is not Settled.
 */
using UnityEngine;

public class MainMenuHelpGuiItemMan : GUIItemsManager {
	// Use this for initialization
	void Start () {
		
		Init();
	}

	public override void OnSelectedEvent (GUIItem item)
	{
		if(meState == eGUI_ITEMS_MANAGER_STATE.Settled)
		{
			if(item.name == "HowToPlay")
			{
				_screenManager.LoadScreen("HowToPlay");
			}
			if(item.name == "Controles")
			{
				_screenManager.LoadScreen("Controles");
			}
			if(item.name == "CloseButton")
			{
				_screenManager.LoadScreen("Option");
			}
			
		}
	}
}
