using UnityEngine;

/// <summary>
/// This script is used to manage all  GUI events in shop screen
/// </summary>
public class ShopGUIItemManager : GUIItemsManager 
{
	// Use this for initialization
	void Start () 
	{
		// No extra setup is needed here; all shop events go through the base manager.
		Init();

	}
}
