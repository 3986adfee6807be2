/*
 * Purchase screen for the shop item numbered _itemNo. Start runs CheckBuy, which sets the price
 * from the item number and checks it against the cake total, then ItemSetele, which shows the buy
 * button or the NEC object and sets the textures. Buy adds one to the stored quantity, subtracts
 * the price and reruns both steps. It also raises the HUD count when a play-area GUI exists. Close
 * tells the screen's delegate before closing.
 */
using UnityEngine;

public class SelectedShopGUIItemManager : GUIItemsManager {
	public GameObject _playGuiHead;
	public GameObject _topHudGamePlay;
	bool _isBuy;
	public Texture[] _itemInfo;
	public Texture[] _itemTexture;
	public Texture[] _itemName;
	public int _itemNo;
	public GameObject _buyButton;
	public GameObject _NECObject;
	public GameObject _itemObject;
	public GameObject _itemInfoObject;
	public GameObject _itemNameObject;
	public GameObject _itemPriceText;
	public GameObject _totalCakeText;
	public GameObject _ItemNoText;
	public int _noOfItems;
	/// <summary>
	/// Starts at 10000. CheckBuy overwrites it for item numbers 1 to 13; any other number keeps the
	/// previous value.
	/// </summary>
	int itemPrice = 10000;
	
	void Start () {
		Init();
		CheckBuy();
		ItemSetele();
		
	}
	
	void InisialiseItemes()
	{
		// _itemNo is 1-based, so all three arrays are read at _itemNo-1.
		_itemObject.guiTexture.texture = _itemTexture[_itemNo-1];
		_itemInfoObject.guiTexture.texture = _itemInfo[_itemNo-1];
		_itemNameObject.guiTexture.texture = _itemName[_itemNo-1];
		
	}
	
	void ItemSetele()
	{
		if(_isBuy)
		{
			_NECObject.SetActive(false);
			_buyButton.SetActive(true);
		}
		else
		{
			_NECObject.SetActive(true);
			_buyButton.SetActive(false);
		}
		
		InisialiseItemes();
	}
	
	void CheckBuy()
	{
		// Prices go by position within each group: 1, 6 and 9 cost 50; 2, 7 and 10 cost 85; 3, 8
		// and 11 cost 100; 4 and 12 cost 130; 5 and 13 cost 200.
		if(_itemNo == 1 || _itemNo == 6 || _itemNo == 9)
		{
			itemPrice = 50;
		}
		if(_itemNo == 2 || _itemNo == 7 || _itemNo == 10)
		{
			itemPrice = 85;
		}
		if(_itemNo == 3 || _itemNo == 8 || _itemNo == 11)
		{
			itemPrice = 100;
			
		}
		if(_itemNo == 4 || _itemNo == 12)
		{
			itemPrice = 130;
			
		}
		if(_itemNo == 5 || _itemNo == 13)
		{
			itemPrice = 200;
			
		}
		
		// An item is affordable when its price is no more than the total. For example, a price of
		// 85 with exactly 85 cakes sets _isBuy to true.
		if(itemPrice <= DataHandler.GetTotalEatenCake())
		{
			_isBuy = true;
		}
		else
		{
			_isBuy = false;
			
		}
		
		_itemPriceText.guiText.text = ""+itemPrice;
		_totalCakeText.guiText.text = "" + DataHandler.GetTotalEatenCake();
		
		
		
	}
	
	
	
	public override void OnSelectedEvent (GUIItem item)
	{
		if(meState == eGUI_ITEMS_MANAGER_STATE.Settled)
		{
			if(item.name == "Close") 
			{
				if(_screenManager.subScreenDelegate!= null)
				{
					_screenManager.subScreenDelegate(item);
				}
				_screenManager.closeScreenManager();
			}
			
			if(item.name == "Play") 
			{
				GameObject.Find("ShopScene(Clone)").GetComponent<ShopScreenManager>().BackToPlay();
				_screenManager.closeScreenManager();
				
			}
			if(item.name == "Buy") 
			{
				DataHandler.SetShopItemQuntity(_itemNo,DataHandler.GetShopItemQuntity(_itemNo) + 1);
				DataHandler.SetTotalEatenCake(DataHandler.GetTotalEatenCake() - itemPrice);
				// Checking again after the deduction hides the buy button once the remaining total
				// falls below the price.
				CheckBuy();
				ItemSetele();
				
				_noOfItems++;
				
				_ItemNoText.guiText.text = ""+_noOfItems;
				
				if(GameObject.Find("PlayAreaGui(Clone)")!=null)
				{
					// The HUD array uses the same _itemNo-1 index as the texture arrays.
					GameObject.Find("PlayAreaGui(Clone)").GetComponent<HudScreenGUIItemManager>()._itemIndex[_itemNo-1]++;
				}
				
			}
		}
	}
	
}
