/*
 * Cake shop screen. OnSelectedEvent records in t_id which of five Buy buttons was pressed and
 * returns to the shop on Back. OnPurchaseSuccess adds the cake amount for an id to the stored
 * total.
 */
using UnityEngine;

public class ShopCakeItemManager : GUIItemsManager
{
	int miCakeCount ;
	int t_id;
	// Use this for initialization
	void Start () {
		
		Init();
	}
	
	public override void OnSelectedEvent (GUIItem item)
	{
		if(meState == eGUI_ITEMS_MANAGER_STATE.Settled)
		{
			miCakeCount = 0;
			
			if(item.name == "Back")
			{
				_screenManager.LoadScreen("ShopScene");
			}
			if(item.name == "Buy1")
			{
				t_id = 1;
			}
			if(item.name == "Buy2")
			{
				t_id = 2;
			}
			if(item.name == "Buy3")
			{
				t_id = 3;
			}
			if(item.name == "Buy4")
			{
				t_id = 4;
			}
			if(item.name == "Buy5")
			{
				t_id = 5;
			}
		}
	}
	
	/// <summary>
	/// Ids 1 to 5 add 150, 350, 600, 1200 or 2500 cakes. Any other id adds miCakeCount unchanged,
	/// which is 0 after any Settled click in OnSelectedEvent.
	/// </summary>
	public void OnPurchaseSuccess(int id)
	{
		switch(id)
		{
		case 1: 
			{
				miCakeCount = 150;
				
			}
			break;
		case 2: 
			{
				
				miCakeCount = 350;
			}
			break;
		case 3: 
			{
				
				miCakeCount = 600;
			}
			break;
		case 4: 
			{
				
				miCakeCount = 1200;
			}
			break;
		case 5: 
			{
				
				miCakeCount = 2500;
			}
			break;
		}
		
		DataHandler.SetTotalEatenCake(miCakeCount + DataHandler.GetTotalEatenCake());
	}
	
}
