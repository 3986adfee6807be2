using UnityEngine;

/// <summary>
/// Screen with no item behaviour of its own beyond the base setup.
/// </summary>
public class EmptyScreenGUIItemManager : GUIItemsManager
{
	//----------------------------------------------------------------------
    #region MonoBehavior Methode

    void Start()
    {
        Init();
    }

   // Update is called once per frame
    void Update () 
    {
    }
    #endregion
}
