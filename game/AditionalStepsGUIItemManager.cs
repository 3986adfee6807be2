/*
 * Opens a purchase screen for one of five step entries and passes clicks up a chain of screen
 * delegates. OnSelectedEvent maps Step1 to Step5 onto item numbers 9 to 13 and writes that number
 * into the SelectedShopGUIItemManager on _itemBuyManager. It then instantiates
 * _ItemBuyScreenManager, points that screen's delegate at subScreenItemClickCallBack and disables
 * input here. A Close reported back through the callback re-enables input. Both methods pass the
 * item on to this screen manager's own subScreenDelegate when one is set, so an enclosing screen
 * can react as well.
 */
using UnityEngine;

public class AditionalStepsGUIItemManager : GUIItemsManager {
	public GameObject _itemBuyManager;
	public GameObject _ItemBuyScreenManager;

	// Use this for initialization
	void Start () {
		Init();
	}

	/// <summary>
	/// Receives clicks reported by the purchase screen and acts on Close alone. It undoes the
	/// DisableInput done when the screen opened, then passes the item on. ShopScreenManager's
	/// callback is one such receiver: on Close it re-enables its own input and refreshes the cake
	/// total.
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
			if(item.name == "Step1")
			{
				// The number is written before Instantiate because SelectedShopGUIItemManager
				// reads _itemNo in its Start to pick the price and textures. For example, 9 gives
				// a price of 50 and textures read at index 8.
				_itemBuyManager.GetComponent<SelectedShopGUIItemManager>()._itemNo = 9;
				GameObject t_shopScreenInstance = Instantiate(_ItemBuyScreenManager) as GameObject;
				t_shopScreenInstance.GetComponent<ScreenManager>().subScreenDelegate = subScreenItemClickCallBack;

				_screenManager.DisableInput();
				if(_screenManager.subScreenDelegate != null)
				{
					_screenManager.subScreenDelegate(item);
				}
			}
			if(item.name == "Step2")
			{
				_itemBuyManager.GetComponent<SelectedShopGUIItemManager>()._itemNo = 10;
				GameObject t_shopScreenInstance = Instantiate(_ItemBuyScreenManager) as GameObject;
				t_shopScreenInstance.GetComponent<ScreenManager>().subScreenDelegate = subScreenItemClickCallBack;

				_screenManager.DisableInput();
				if(_screenManager.subScreenDelegate != null)
				{
					_screenManager.subScreenDelegate(item);
				}
			}
			if(item.name == "Step3")
			{
				_itemBuyManager.GetComponent<SelectedShopGUIItemManager>()._itemNo = 11;
				GameObject t_shopScreenInstance = Instantiate(_ItemBuyScreenManager) as GameObject;
				t_shopScreenInstance.GetComponent<ScreenManager>().subScreenDelegate = subScreenItemClickCallBack;

				_screenManager.DisableInput();
				if(_screenManager.subScreenDelegate != null)
				{
					_screenManager.subScreenDelegate(item);
				}
			}
			if(item.name == "Step4")
			{
				_itemBuyManager.GetComponent<SelectedShopGUIItemManager>()._itemNo = 12;
				GameObject t_shopScreenInstance = Instantiate(_ItemBuyScreenManager) as GameObject;
				t_shopScreenInstance.GetComponent<ScreenManager>().subScreenDelegate = subScreenItemClickCallBack;

				_screenManager.DisableInput();
				if(_screenManager.subScreenDelegate != null)
				{
					_screenManager.subScreenDelegate(item);
				}
			}
			if(item.name == "Step5")
			{
				_itemBuyManager.GetComponent<SelectedShopGUIItemManager>()._itemNo = 13;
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
