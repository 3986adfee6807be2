/*
 * Shows story pages from _StoryPageTexture. Each Next raises index and shows that page while it is
 * below 3; reaching 3 loads the main menu. Skip loads the menu at once.
 */
using UnityEngine;

public class StoryPagemanager : GUIItemsManager {
	
	public Texture[] _StoryPageTexture;
	int index;
	public GameObject _storyPageObject;
	// Use this for initialization
	
	void Start () {
		Init();
		index =0;
	}
	
	public  override void OnSelectedEvent (GUIItem item)
	{
		
		if(meState == eGUI_ITEMS_MANAGER_STATE.Settled)
		{
			
			if(item.name == "NextButton")
			{
				index++;
				// Starting from 0, the first two Next presses show pages 1 and 2, and the third
				// goes to the main menu.
				if(index < 3)
				{
					_storyPageObject.guiTexture.texture = _StoryPageTexture[index];
				}
				else
				{
					_screenManager.LoadScreen("MainMenu");
				}
			}
			if(item.name == "SkipButton")
			{
				_screenManager.LoadScreen("MainMenu");
				
			}
			
		}
		
	}
}
