using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// This is used to store all game screen events, button click
/// Also used to bring effetc in GUI button item if its actovated
/// </summary>
public class HudScreenGUIItemManager : GUIItemsManager
{

	public GameObject _shopScreen;//shop screen prefeb
	public GameObject _hudGUIPreFeb;//current scene prefeb
	public  int[] _itemIndex;//no of item in player
	public Texture2D[] _itemTexture;//refeance of item textures 
	public  GameObject _ObPrefeb;//future implementation
	public  GameObject[] _buttonItemsInshop;//an array of GUI BUTTON's in hud which contain item button
	public GameObject _timerObject;//obbject to handle time
	private GameObject _gamePlayObject;
	public int _currentIndex = 0;//Current index in Item list to access
	public bool _isPlayerAnimation = false;//disable all other button click when player animation
	public GameObject _guiHudPreFeb;//preFeb
	private List<ShopItemData> _itemData;//list of all player item
	public GameObject[] _ItemBtValue;//TextMesh to store number of item player have
	public GameObject[] _circle;//circle behind value
	// Use this for initialization
	void Start ()
	{
		Init();//itialse all function in GUIItemsManager
		// Stock counts for item types 1 to 13 are read into slots 0 to 12, so _itemIndex needs at
		// least 13 entries.
		for(int i=0;i<13;i++)
		{
			_itemIndex[i]=DataHandler.GetShopItemQuntity(i+1);//itialise value in textMesh to store number of itms player have
		}

		//find object gameplay script and intialise time textmeat
		if(GameObject.Find("GamePlay"))
		{
			// _gamePlayObject is only assigned when a "GamePlay" object exists; the pause paths below
			// call it without a null check.
			_gamePlayObject=GameObject.Find ("GamePlay");
			_gamePlayObject.GetComponent<GamePlayManager>().InitialiseScreenText();
		}
		
		// Build the power-up bar last, after the counts are loaded, because the button list is
		// made from _itemIndex.
		InitialiseShopedItem();
	}

	//handle all event with GUI button
	public override void OnSelectedEvent(GUIItem item) 
	{
		// Input is taken only once the manager has settled, which keeps clicks from landing during
		// screen transitions.
		if(meState == eGUI_ITEMS_MANAGER_STATE.Settled)
		{

			if(item.name == "PauseButton" &&!_isPlayerAnimation )//pause the game 
			{
				_screenManager.LoadScreen("GamePouseScreen");
				GameObject.Find("LevelManager").GetComponent<LevelManger>().PouseGamePlay();
				_gamePlayObject.GetComponent<GamePlayManager>()._isGamePouse=true;
			}
			if(item.name=="RestartButton" &&!_isPlayerAnimation )
			{//implement restart
				GameObject.Find("LevelManager").GetComponent<LevelManger>().RestartLevel();
				GameObject.Find("GamePlay").GetComponent<GamePlayManager>().RestartTimer();
			}
			if(item.name=="ShopButton")
			{
				_shopScreen.GetComponent<ShopScreenManager>()._indexNo=0;
				_screenManager.LoadScreen("ShopScene");//implement shop
				GameObject.Find("LevelManager").GetComponent<LevelManger>().PouseGamePlay();
				_gamePlayObject.GetComponent<GamePlayManager>()._isGamePouse=true;
			}
			// The bar shows five slots, so the window can move right only while at least one item
			// lies past the fifth visible slot.
			if(item.name=="ButtonDown"&& _currentIndex<_itemData.Count-5)//scrool right down
			{
				_currentIndex++;//increase index value
				InitialiseShopedItem();
			}
			if(item.name=="ButtonUp" && _currentIndex>0)//scroll up
			{
				_currentIndex--;//decrese index value
				InitialiseShopedItem();
			}
			// Slot n maps to list entry _currentIndex + n - 1; the bar limits keep this inside
			// _itemData.
			if(item.name=="ItemButton1")
			{
				AddPowerToPlayer(_itemData[_currentIndex]);//implement bonous
			}
			if(item.name=="ItemButton2")
			{
				AddPowerToPlayer(_itemData[_currentIndex+1]);//implement bonous
			}
			if(item.name=="ItemButton3")
			{
				AddPowerToPlayer(_itemData[_currentIndex+2]);//implement bonous
			}
			if(item.name=="ItemButton4")
			{
				AddPowerToPlayer(_itemData[_currentIndex+3]);//implement bonous
			}
			if(item.name=="ItemButton5")
			{
				AddPowerToPlayer(_itemData[_currentIndex+4]);//implement bonous
			}


		}
	}

	//set all item in player pref
	private void AddPowerToPlayer(ShopItemData shopItem)
	{

		// When the last unit of an item runs out, that entry leaves the list, so the window shifts
		// left to avoid a gap at the end.
		if(shopItem.ItemQuntity==1 && _currentIndex>0)
		{
			_currentIndex--;
		}
		shopItem.ItemQuntity--;
		DataHandler.SetShopItemQuntity(shopItem.ItemType,shopItem.ItemQuntity);

		// With one item left and now spent, the rebuild below finds an empty list and clears
		// nothing, so slot 0 is hidden here.
		if(shopItem.ItemQuntity==0 && _itemData.Count==1)
		{
			DeActivateRemaining(0);
		}
		// The count is decremented on the HUD prefab's component, which is the array
		// CreateItemsList reads when the bar is rebuilt.
		_guiHudPreFeb.GetComponent<HudScreenGUIItemManager>()._itemIndex[shopItem.ItemType-1]--;
		GameObject.Find("LevelManager").GetComponent<PlayerManager>().AddPlayerPower(shopItem.ItemType);

		InitialiseShopedItem();//itiializr all item in player pref

	}

	//set all items in player pref
	private void InitialiseShopedItem()
	{
		CreateItemsList(); //keep all list in a linklist
		if(_itemData.Count>0) //count lessthan zero player does't have any item
		{
			// Fills at most five slots from the window start, and fewer when the list is short.
			// With 3 items and index 0, slots 0 to 2 are filled.
			for(int i=_currentIndex;i<_itemData.Count + _currentIndex&& i<5+_currentIndex;i++)
			{
				ActivateButton(i-_currentIndex,_itemData[i]);//activate all item value
			}
			if(_itemData.Count<5)
			{
				// Hides the unused slots from the top down. With 3 items, slots 4 and 3 are
				// hidden.
				for(int i=4;i>=_itemData.Count;i--)
				{
					DeActivateRemaining(i);//deactivate the button when item count not enough to play
				}	
			}


		}



	}

	//deactivate all button
	private void DeActivateRemaining(int indexDeActivate)
	{
		_buttonItemsInshop[indexDeActivate].SetActive(false);
		_ItemBtValue[indexDeActivate].guiText.text=string.Empty;
		_circle[indexDeActivate].SetActive(false);
	}

	//activate all item button
	private void ActivateButton(int buttonNo,ShopItemData shopItem)
	{
		_buttonItemsInshop[buttonNo].SetActive(true);//activate all buttons
		_buttonItemsInshop[buttonNo].guiTexture.texture=_itemTexture[shopItem.ItemType-1];//get texture for button
		_buttonItemsInshop[buttonNo].GetComponent<GUIItemButton>()._texHoverState=_itemTexture[shopItem.ItemType-1];//set all textures
		_buttonItemsInshop[buttonNo].GetComponent<GUIItemButton>()._texNormalState=_itemTexture[shopItem.ItemType-1];//set all textures
		// A count badge is shown only for quantities above one; a single item shows just its icon.
		if(shopItem.ItemQuntity>1)//if count is greater thn one set count in mesh
		{
			_ItemBtValue[buttonNo].guiText.text=string.Empty+shopItem.ItemQuntity;
			_circle[buttonNo].SetActive(true);
		}
		else
		{
			_ItemBtValue[buttonNo].guiText.text=string.Empty;//dont set count in TextMesh 
			_circle[buttonNo].SetActive(false);
		}

	}

	//keep all item in a linklist
	private	void CreateItemsList()
	{

		if(_itemData!=null)
		{
			_itemData.Clear();//clear old values
		}
		else
		{
			_itemData=new List<ShopItemData>();//create new list
		}
		// Only item types with stock above zero get an entry, so list position is not the same as
		// item type.
		for(int i=0;i<13;i++)
		{
			if(_itemIndex[i]>0)
			{
				_itemData.Add(new ShopItemData(i+1,_itemIndex[i]));//add new items
			}
			
		}
	}


	// Update is called once per frame
	void Update ()
	{
		if (Input.GetKeyDown(KeyCode.Escape)&& meState == eGUI_ITEMS_MANAGER_STATE.Settled &&!_isPlayerAnimation)
		{
			_screenManager.LoadScreen("GamePouseScreen");
			GameObject.Find("LevelManager").GetComponent<LevelManger>().PouseGamePlay();
			_gamePlayObject.GetComponent<GamePlayManager>()._isGamePouse=true;

		}
        if (Input.GetKeyDown(KeyCode.R) && meState == eGUI_ITEMS_MANAGER_STATE.Settled && !_isPlayerAnimation)
        {//implement restart
            GameObject.Find("LevelManager").GetComponent<LevelManger>().RestartLevel();
            GameObject.Find("GamePlay").GetComponent<GamePlayManager>().RestartTimer();
        }
	
	}

}

/// <summary>
/// An item type, counted from 1, with the number the player holds; a quantity of -1 marks an unset
/// entry.
/// </summary>
class ShopItemData
{
	public int ItemType=0;
	public int ItemQuntity =-1;
	public ShopItemData()
	{
	}
	public ShopItemData(int itemType,int quntity)
	{
		ItemType=itemType;
		ItemQuntity=quntity;
	}
}
