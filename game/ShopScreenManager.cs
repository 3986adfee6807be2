/*
 * Shop shell that shows three item pages in a sub-screen and returns to where the shop was opened
 * from. Start instantiates _SubScreenPrefab and registers subScreenItemClickCallBack as its
 * delegate. Clicks reported from the pages can then disable this screen's input, and re-enable it
 * on Close with a refreshed cake total. Next and Previous move screenNumber between 1 and 3 and
 * load the matching page. BackButton and BackToPlay choose the return screen from GameManager and
 * _indexNo, then close the sub-screen.
 */
using UnityEngine;

public class ShopScreenManager : GUIItemsManager {
	/// <summary>
	/// Picks the return screen in a play scene. 0 loads PlayAreaGui and resumes play through
	/// LevelManager; 1 loads LevelFailed. Other values load nothing, but the sub-screen is still
	/// closed.
	/// </summary>
	public int _indexNo;
	public GameObject _SubScreenPrefab;
	ScreenManager subScreenmanager;
	public GameObject _subScreenCakeShop;
	public GUIItemButton NextButton;
	public GUIItemButton PreviousButton;
	public GUIItemText _totalRemainingcake;
	
	/// <summary>
	/// 1-based page shown in the sub-screen: 1 is CoolTransformationScene, 2 is Shields, 3 is
	/// AditionalSteps. It starts at 1, which is why Start disables Previous.
	/// </summary>
	private int screenNumber=1;
	// Use this for initialization
	void Start () {
		
		Init();
		GameObject t_shopScreenInstance = Instantiate(_SubScreenPrefab) as GameObject;
		subScreenmanager = t_shopScreenInstance.GetComponent<ScreenManager>();
		subScreenmanager.subScreenDelegate = subScreenItemClickCallBack;
		
		PreviousButton.setDisabled(true);
		_totalRemainingcake.guiText.text = ""+DataHandler.GetTotalEatenCake();
	}
	
	public void cakeSubScreenClickCallBack(GUIItem item)
	{
		if(meState == eGUI_ITEMS_MANAGER_STATE.Settled)
		{
			if(item.name == "Back")
			{
				Debug.Log(".....shopFinish");
				
				_screenManager.EnableInput();
				
				
			}
			else
			{
				_screenManager.DisableInput();
			}
		}
		
	}
	/// <summary>
	/// Delegate for the sub-screen. Any item other than Close disables this screen's input while a
	/// purchase screen is open. Close re-enables input and reads the cake total again, since a
	/// purchase may have lowered it.
	/// </summary>
	public void subScreenItemClickCallBack(GUIItem item)
	{
		if(meState == eGUI_ITEMS_MANAGER_STATE.Settled)
		{
			if(item.name == "Close")
			{
				_screenManager.EnableInput();
				_totalRemainingcake.guiText.text = ""+DataHandler.GetTotalEatenCake();
				
				
			}
			else
			{
				_screenManager.DisableInput();
			}
		}
		
	}
	
	public override void OnSelectedEvent (GUIItem item)
	{
		if(meState == eGUI_ITEMS_MANAGER_STATE.Settled)
		{
			if(item.name == "BackButton")
			{
				if(GameObject.Find("GameManager").GetComponent<GameManager>().IsPlayScene())
				{
					switch(_indexNo)
					{
					case 0:
						_screenManager.LoadScreen("PlayAreaGui");
						GameObject.Find("LevelManager").GetComponent<LevelManger>().Play_gamePlay();
						break;
					case 1:
						_screenManager.LoadScreen("LevelFailed");
						break;
						
					}
				}
				else
					_screenManager.LoadScreen("MainMenu");
				
				// The sub-screen is a separate instance from this screen, so it is closed
				// explicitly whichever screen is loaded.
				subScreenmanager.closeScreenManager();
			}
			if(item.name == "ShopButton")
			{
				_screenManager.LoadScreen("ShopCakeScreen");
				subScreenmanager.closeScreenManager();
			}
			
			if(item.name == "NextButton")
			{
				// The guard keeps screenNumber at 3 or below. For example, from 2 it becomes 3,
				// AditionalSteps loads and Next is disabled.
				if(screenNumber <=2)
				{
					string t_subscreenName = string.Empty;
					screenNumber++;
					switch(screenNumber)
					{
					case 1:
					{
						t_subscreenName = "CoolTransformationScene";
					}
						break;
					case 2:
					{
						PreviousButton.setDisabled(false);
						t_subscreenName = "Shields";
						
					}
						break;
					case 3:
					{
						t_subscreenName = "AditionalSteps";
						NextButton.setDisabled(true);
					}
						break;
					}
					
					if(subScreenmanager!=null)
					{
						subScreenmanager.LoadScreen(t_subscreenName);
					}
					
				}
			}
			
			else if(item.name == "PreviousButton"  )
			{
				
				// Mirror of Next. From 3 it becomes 2, Shields loads and Next is re-enabled; from
				// 2 it becomes 1 and Previous is disabled.
				if(screenNumber>1)
				{
					string t_subscreenName = string.Empty;
					screenNumber--;
					switch(screenNumber)
					{
					case 1:{
						t_subscreenName = "CoolTransformationScene";
						PreviousButton.setDisabled(true);
					}break;
					case 2:
					{
						t_subscreenName = "Shields";
						NextButton.setDisabled(false);
					}break;
					case 3:
					{
						t_subscreenName = "AditionalSteps";
					}
						break;
					}
					
					if(subScreenmanager!=null)
					{
						subScreenmanager.LoadScreen(t_subscreenName);
					}
				}
			}
			
			
		}
	}
	
	
	/// <summary>
	/// Uses the same return logic as BackButton. The purchase screen calls it through the ShopScene
	/// clone when its Play button is pressed, then closes itself.
	/// </summary>
	public void BackToPlay()
	{
		
		if(GameObject.Find("GameManager").GetComponent<GameManager>().IsPlayScene())
		{
			switch(_indexNo)
			{
			case 0:
				_screenManager.LoadScreen("PlayAreaGui");
				GameObject.Find("LevelManager").GetComponent<LevelManger>().Play_gamePlay();
				break;
			case 1:
				_screenManager.LoadScreen("LevelFailed");
				break;
			}
		}
		else
			_screenManager.LoadScreen("MainMenu");
		
		
		subScreenmanager.closeScreenManager();
		
	}
	
	public override void OnEntryAnimationCompleted ()
	{
		
	}
}
