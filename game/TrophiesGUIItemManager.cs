/*
 * Page controls for the trophy list. Start disables Previous, sets the TrophiesManager's
 * _showIndex to 0 and instantiates the list screen. Next and Previous move _showIndex between 0
 * and 4 and ask the list, found by its clone name, to reload so it redraws. Paging clicks are
 * dropped until that list reports Settled.
 */
using UnityEngine;

public class TrophiesGUIItemManager : GUIItemsManager {
	public GUIItemButton _next;
	public GUIItemButton _previous;
	public GameObject _trophiesScreenPrefeb;
	public GameObject _troPhiesManager;
	ScreenManager m_subscren;
	// Use this for initialization
	void Start () {
		_previous.setDisabled(true);
		Init();
		// Set before the list is instantiated, because TrophiesManager reads _showIndex in Start
		// through ManageTrophiesView.
		_troPhiesManager.GetComponent<TrophiesManager>()._showIndex = 0;
		GameObject t_trophiesScreenInstance = Instantiate(_trophiesScreenPrefeb) as GameObject;
		m_subscren = t_trophiesScreenInstance.GetComponent<ScreenManager>();
	}
	
	public  override void OnSelectedEvent (GUIItem item)
	{
		
		if(meState == eGUI_ITEMS_MANAGER_STATE.Settled)
		{
			if(item.name == "BackButton")
			{
				m_subscren.closeScreenManager();
				_screenManager.LoadScreen("MainMenu");
				return;
			}
			
			
			// Paging waits until the list is Settled. BackButton is handled above this check, so
			// it is never blocked by it.
			if(!GameObject.Find("TrophiesListPrefeb(Clone)").GetComponent<TrophiesManager>().IsItemSeteled())
			{
				return;
			}
			
			if(item.name == "NextButton")
			{
				_troPhiesManager.GetComponent<TrophiesManager>()._showIndex ++;
				
				
				// Reaching 4 disables Next, and moving from 0 to 1 enables Previous. Going back, 0
				// disables Previous and 3 re-enables Next.
				if(_troPhiesManager.GetComponent<TrophiesManager>()._showIndex == 4)
				{
					_next.setDisabled( true);
				}
				
				
				if(_troPhiesManager.GetComponent<TrophiesManager>()._showIndex == 1)
				{
					_previous.setDisabled( false );
				}
			}
			
			if(item.name == "PriviousButton")
			{
				_troPhiesManager.GetComponent<TrophiesManager>()._showIndex --;
				
				if(_troPhiesManager.GetComponent<TrophiesManager>()._showIndex == 0)
				{
					_previous.setDisabled( true );
				}
				
				
				if(_troPhiesManager.GetComponent<TrophiesManager>()._showIndex == 3)
				{
					_next.setDisabled(false );
				}
				
			}
			
			GameObject.Find("TrophiesListPrefeb(Clone)").GetComponent<TrophiesManager>().LoadAgain();
		}
	}
	
	public override void OnEntryAnimationCompleted ()
	{
		
	}
}
