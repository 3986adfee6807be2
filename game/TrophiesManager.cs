/*
 * Shows trophies three at a time. ManageTrophiesView fills the _trophies and _textureText slots
 * from the image and text arrays starting at _showIndex*3. LoadAgain, SildeUp and SlideDown reload
 * the TrophiesListPrefeb screen so the view is rebuilt for the current _showIndex.
 */
using UnityEngine;

public class TrophiesManager : GUIItemsManager {
	
	public int _showIndex;
	
	public Texture[] _trophiesImage;
	public Texture[] _trophiesText;
	public GameObject[] _trophies;
	public GameObject[] _textureText;
	
	// Use this for initialization
	void Start () {
		Init();
		ManageTrophiesView();
	}
	
	void ManageTrophiesView()
	{
		// Page p fills slots 0 to 2 from entries 3p to 3p+2. For example, _showIndex 4 reads
		// entries 12, 13 and 14.
		for(int i=_showIndex*3;i<(3 + (_showIndex*3));i++)
		{
			_textureText[i - (_showIndex*3)].guiTexture.texture = _trophiesText[i];
			_trophies[i - (_showIndex*3)].guiTexture.texture = _trophiesImage[i];
		}
	}
	
	public bool IsItemSeteled()
	{
		if(meState == eGUI_ITEMS_MANAGER_STATE.Settled)
		{
			return true;
		}
		else
		{
			return false;
		}
		
	}
	
	public void LoadAgain()
	{
		_screenManager.LoadScreen("TrophiesListPrefeb");
	}
	
	/// <summary>
	/// Keeps _showIndex within 0 to 4, the same range the page buttons use, and reloads the list
	/// after each step.
	/// </summary>
	public void SildeUp()
	{
		if(_showIndex == 4)
		{
			return;
		}
		_showIndex ++;
		
		_screenManager.LoadScreen("TrophiesListPrefeb");
	}
	
	public void SlideDown()
	{
		if(_showIndex == 0)
		{
			return;
		}
		_showIndex --;
		
		
		_screenManager.LoadScreen("TrophiesListPrefeb");
	}
}
