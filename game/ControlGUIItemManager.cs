/*
 * Pages through help images with Next and Previous. A 1-based page number is kept in indexI, and
 * _helptexture[indexI-1] is shown after each click. CloseButton returns to the Option screen
 * without changing the page.
 */
using UnityEngine;

public class ControlGUIItemManager : GUIItemsManager {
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
			
			// Each case toggles one button. Page 1 disables Previous and page 2 re-enables it.
			// Page 4 disables Next, and page 3 re-enables it when stepping back from 4.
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
					_nextButton.setDisabled(false);
				}
				break;
			case 4:
				{
					_nextButton.setDisabled(true);
					
				}
				break;
			}
			
			_helpImage.guiTexture.texture = _helptexture[indexI-1];
			
		}
	}
}
