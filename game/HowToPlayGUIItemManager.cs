/*
 * Pages through ten help images. indexI starts at 1, each Next or Previous click moves it by one,
 * and _helptexture[indexI-1] is shown afterwards. CloseButton loads the Option screen and returns
 * before the page changes.
 */
using UnityEngine;

public class HowToPlayGUIItemManager : GUIItemsManager {
	public GUIItemButton _nextButton;
	public GUIItemButton _previousButtonl;
	public GUIItemImage _helpImage;
	public Texture[] _helptexture;
	int indexI;
	
	
	// Use this for initialization
	void Start () {
		
		Init();
		_previousButtonl.setDisabled(true);
		indexI=1;
		
	}

	public override void OnSelectedEvent (GUIItem item)
	{
		if(meState == eGUI_ITEMS_MANAGER_STATE.Settled)
		{
			if(item.name == "CloseButton")
			{
				_screenManager.LoadScreen("Option");
				return;
			}
			
			if(item.name == "NextButton")
			{
				indexI++;
			}
			if(item.name == "PreviousButton")			{
				indexI--;
			}
			
			// Only pages 1, 2, 9 and 10 change button states; cases 3 to 8 leave both buttons as
			// they were. Moving from 9 to 10 disables Next, 10 back to 9 re-enables it, and 2 back
			// to 1 disables Previous.
			switch(indexI)
			{
			case 1:
				{
					_previousButtonl.setDisabled(true);
				}
				break;
			case 2:
				{
					_previousButtonl.setDisabled(false);
				}
				break;
			case 3:
				{
					
				}
				break;
			case 4:
				{
					
				}
				break;
			case 5:
				{
					
				}
				break;
			case 6:
				{
					
				}
				break;
			case 7:
				{
					
				}
				break;
			case 8:
				{
					
				}
				break;
				
			case 9:
				{
					_nextButton.setDisabled(false);
					
				}
				break;
				
			case 10:
				{
					_nextButton.setDisabled(true);
					
					
				}
				break;
			}
			
			_helpImage.guiTexture.texture = _helptexture[indexI-1];
			
		}
	}
	
}
