/*
 * Declares the states a GUI items manager moves through and the item kinds.
 */
using UnityEngine;

public enum eGUI_ITEMS_MANAGER_STATE { Enter, Settled, Exiting, ExitComplete }



public enum eGUI_ITEM_TYPE { Image, Text, Button}
