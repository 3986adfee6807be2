/*
 * Opens an item purchase sub-screen for one of five cat buttons. Each button sets _itemNo on the
 * buy manager to a number from 1 to 5. It then instantiates the purchase screen manager, points
 * that manager's delegate at subScreenItemClickCallBack and disables this screen's input. The
 * selected item is forwarded to this screen manager's own delegate, if one is set. When the
 * sub-screen reports "Close", the callback re-enables input and forwards the item the same way, so
 * input stays blocked while a purchase screen is open.
 */
using UnityEngine;


public class coolTransformGUIItemManager : GUIItemsManager
{
    public GameObject _itemBuyManager;
    public GameObject _ItemBuyScreenManager;
    // Use this for initialization
    void Start()
    {
        Init();
    }
    /// <summary>
    /// Called by the instantiated purchase screen's manager through its delegate. Only "Close" is
    /// handled, and only while this manager is settled; other items leave input disabled.
    /// </summary>
    public void subScreenItemClickCallBack( GUIItem item )
    {
        if ( ( meState == eGUI_ITEMS_MANAGER_STATE.Settled )&& ( item.name == "Close" ) )
        {
            _screenManager.EnableInput();

            if ( _screenManager.subScreenDelegate != null )
            {
                _screenManager.subScreenDelegate( item );
            }
        }
    }
    /// <summary>
    /// Each branch differs only in the button name and the item number it sets: FatCat 1, BlackCat
    /// 2, PirateCat 3, NinjaCat 4, RoboCat 5.
    /// </summary>
    public override void OnSelectedEvent(GUIItem item)
    {
        if ( meState == eGUI_ITEMS_MANAGER_STATE.Settled )
        {
            if ( item.name == "FatCatButton" )
            {
                // The item number is set before the purchase screen is created.
                _itemBuyManager.GetComponent< SelectedShopGUIItemManager >()._itemNo = 1;
                
                GameObject screenGo = Instantiate ( _ItemBuyScreenManager ) as GameObject;
                // The delegate is assigned right after Instantiate, before the new objects' Start
                // runs, so the purchase screen can report back from its first frame.
                screenGo.GetComponent< ScreenManager >().subScreenDelegate = new ScreenManager.subScreenDelegateFunction ( subScreenItemClickCallBack );
                // Input on this screen stays off until subScreenItemClickCallBack receives
                // "Close".
                _screenManager.DisableInput();

                if ( _screenManager.subScreenDelegate != null )
                {
                    _screenManager.subScreenDelegate( item );
                }
            }
            if ( item.name == "BlackCatButton" )
            {
                _itemBuyManager.GetComponent< SelectedShopGUIItemManager >()._itemNo = 2;
                
                GameObject screenGo = Instantiate ( _ItemBuyScreenManager ) as GameObject;
                screenGo.GetComponent< ScreenManager >().subScreenDelegate = new ScreenManager.subScreenDelegateFunction ( subScreenItemClickCallBack );
                _screenManager.DisableInput();

                if ( _screenManager.subScreenDelegate != null )
                {
                    _screenManager.subScreenDelegate( item );
                }
            }
            if ( item.name == "PirateCatButton" )
            {
                _itemBuyManager.GetComponent< SelectedShopGUIItemManager >()._itemNo = 3;
                
                GameObject screenGo = Instantiate ( _ItemBuyScreenManager ) as GameObject;
                screenGo.GetComponent< ScreenManager >().subScreenDelegate = new ScreenManager.subScreenDelegateFunction ( subScreenItemClickCallBack );
                _screenManager.DisableInput();

                if ( _screenManager.subScreenDelegate != null )
                {
                    _screenManager.subScreenDelegate( item );
                }
            }
            if ( item.name == "NinjaCatButton" )
            {
                _itemBuyManager.GetComponent< SelectedShopGUIItemManager >()._itemNo = 4;
                
                GameObject screenGo = Instantiate ( _ItemBuyScreenManager ) as GameObject;
                screenGo.GetComponent< ScreenManager >().subScreenDelegate = new ScreenManager.subScreenDelegateFunction ( subScreenItemClickCallBack );
                _screenManager.DisableInput();

                if ( _screenManager.subScreenDelegate != null )
                {
                    _screenManager.subScreenDelegate( item );
                }
            }
            if ( item.name == "RoboCatButton" )
            {
                _itemBuyManager.GetComponent< SelectedShopGUIItemManager >()._itemNo = 5;
                
                GameObject screenGo = Instantiate ( _ItemBuyScreenManager ) as GameObject;
                screenGo.GetComponent< ScreenManager >().subScreenDelegate = new ScreenManager.subScreenDelegateFunction ( subScreenItemClickCallBack );
                _screenManager.DisableInput();

                if ( _screenManager.subScreenDelegate != null )
                {
                    _screenManager.subScreenDelegate( item );
                }
            }
        }
    }
}
