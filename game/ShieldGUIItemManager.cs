/*
 * Opens a purchase screen for one of three shield entries. Shield1 to Shield3 map to item numbers
 * 6 to 8, which are written into the SelectedShopGUIItemManager on _itemBuyManager before
 * _ItemBuyScreenManager is instantiated with subScreenItemClickCallBack as its delegate. Input
 * here is disabled while that screen is up and re-enabled on Close. Every handled click is passed
 * on to this screen manager's own delegate when one is set.
 */
using UnityEngine;

public class ShieldGUIItemManager : GUIItemsManager {
	public GameObject _itemBuyManager;
	public GameObject _ItemBuyScreenManager;
	// Use this for initialization
	void Start () {
		Init();
	}
	
	/// <summary>
	/// Handles only Close from the purchase screen. It restores the input disabled in
	/// OnSelectedEvent, then passes the item up so the enclosing screen can restore its own.
	/// </summary>
	public void subScreenItemClickCallBack(GUIItem item)
	{
		if(meState == eGUI_ITEMS_MANAGER_STATE.Settled)
		{
			if(item.name == "Close")
			{
				_screenManager.EnableInput();
				if(_screenManager.subScreenDelegate != null)
				{
					_screenManager.subScreenDelegate(item);
				}
			}
		}
	}
	public override void OnSelectedEvent (GUIItem item)
	{
		if(meState == eGUI_ITEMS_MANAGER_STATE.Settled)
		{
			if(item.name == "Shield1")
			{
				// Written before Instantiate because the purchase screen reads _itemNo in Start.
				// For example, 7 gives a price of 85 and textures at index 6.
				_itemBuyManager.GetComponent<SelectedShopGUIItemManager>()._itemNo = 6;
				GameObject t_shopScreenInstance = Instantiate(_ItemBuyScreenManager) as GameObject;
				t_shopScreenInstance.GetComponent<ScreenManager>().subScreenDelegate = subScreenItemClickCallBack;
				
				_screenManager.DisableInput();
				if(_screenManager.subScreenDelegate != null)
				{
					_screenManager.subScreenDelegate(item);
				}
			}
			if(item.name == "Shield2")
			{
				_itemBuyManager.GetComponent<SelectedShopGUIItemManager>()._itemNo = 7;
				GameObject t_shopScreenInstance = Instantiate(_ItemBuyScreenManager) as GameObject;
				t_shopScreenInstance.GetComponent<ScreenManager>().subScreenDelegate = subScreenItemClickCallBack;
				
				_screenManager.DisableInput();
				if(_screenManager.subScreenDelegate != null)
				{
					_screenManager.subScreenDelegate(item);
				}
			}
			if(item.name == "Shield3")
			{
				_itemBuyManager.GetComponent<SelectedShopGUIItemManager>()._itemNo = 8;
				GameObject t_shopScreenInstance = Instantiate(_ItemBuyScreenManager) as GameObject;
				t_shopScreenInstance.GetComponent<ScreenManager>().subScreenDelegate = subScreenItemClickCallBack;
				_screenManager.DisableInput();
				if(_screenManager.subScreenDelegate != null)
				{
					_screenManager.subScreenDelegate(item);
				}
			}
		}
	}
}
