/*
 * Pages through _tipsPages from index 0, enabling and disabling Previous and Next at the ends.
 * CloseButton returns to the pause screen. After any Settled click, the text object's y scale is
 * set from the height saved at Start.
 */
using UnityEngine;

public class TipsAndTrickScreenGuiItemManager : GUIItemsManager {
	public Texture[] _tipsPages;
	public GameObject _playIstructionText;
	public GUIItemButton _next;
	public GUIItemButton _previous;
	
	
	private int _currentIndex;
	float F_height;
	
	
	
	// Use this for initialization
	void Start () {
		Init();
		_previous.setDisabled(true);
		// Saved once, before any page change, so page 4 can halve it and other pages restore it.
		F_height = _playIstructionText.transform.localScale.y;
	}
	
	public override void OnSelectedEvent (GUIItem item)
	{
		if(meState == eGUI_ITEMS_MANAGER_STATE.Settled)
		{
			if(item.name == "CloseButton")
			{
				_screenManager.LoadScreen("GamePouseScreen");
			}
			
			if(item.name == "NextButton")
			{
				_currentIndex++;
				if(_currentIndex > 0)
				{
					_previous.setDisabled(false);	
				}
				// Next is disabled on the last page. Previous re-enables it on the second-to-last
				// page; with 6 pages that is when the index drops from 5 to 4.
				if(_currentIndex == _tipsPages.Length -1)
				{
					_next.setDisabled(true);
				}
				_playIstructionText.guiTexture.texture = _tipsPages[_currentIndex];
			}
			
			if(item.name == "PreviousButton")
			{
				_currentIndex--;
				if(_currentIndex == 0)
				{
					_previous.setDisabled(true);
				}
				if(_currentIndex == _tipsPages.Length - 2)
				{
					_next.setDisabled(false);
				}
				_playIstructionText.guiTexture.texture = _tipsPages[_currentIndex];
			}
			
			if(_currentIndex == 4)
			{   
				
				// Page 4 shows at half the saved y scale. The else branch restores the saved value.
				_playIstructionText.transform.localScale = new Vector3(_playIstructionText.transform.localScale.x, F_height/2f, transform.localScale.z);
			}
			else
			{
				
				
				_playIstructionText.transform.localScale = new Vector3(_playIstructionText.transform.localScale.x, F_height , transform.localScale.z );
			}
		}
	}
}
