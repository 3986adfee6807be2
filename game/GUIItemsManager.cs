using UnityEngine;
using System.Collections;

/// <summary>
/// Base of every screen. Init collects the screen's GUI items and enters; after ENTRY_TIME seconds
/// the screen is Settled and OnEntryAnimationCompleted runs once. The ScreenManager makes it leave
/// through BeginExit and CompleteExit. It has no Update, since the screens define their own.
/// </summary>
public class GUIItemsManager : MonoBehaviour
{
	public const float ENTRY_TIME = 0.25f;
	
	public eGUI_ITEMS_MANAGER_STATE meState = eGUI_ITEMS_MANAGER_STATE.Enter;
	public ScreenManager _screenManager;
	
	protected GUIItem[] mItems = new GUIItem[0];
	
	public void Init()
	{
		mItems = gameObject.GetComponentsInChildren< GUIItem >( true );
		
		foreach( GUIItem item in mItems )
		{
			// An item under a nested screen of its own belongs to that screen.
			if( FindOwner( item ) == this )
			{
				item.SetItemsManager( this );
			}
		}
		
		meState = eGUI_ITEMS_MANAGER_STATE.Enter;
		StartCoroutine( EntryTransition() );
	}
	
	private GUIItemsManager FindOwner( GUIItem item )
	{
		Transform t = item.transform;
		while( t != null )
		{
			GUIItemsManager owner = t.GetComponent< GUIItemsManager >();
			if( owner != null )
			{
				return owner;
			}
			t = t.parent;
		}
		return null;
	}
	
	private IEnumerator EntryTransition()
	{
		yield return new WaitForSeconds( ENTRY_TIME );
		
		// A screen told to leave during its entry never settles.
		if( meState == eGUI_ITEMS_MANAGER_STATE.Enter )
		{
			meState = eGUI_ITEMS_MANAGER_STATE.Settled;
			OnEntryAnimationCompleted();
		}
	}
	
	/// <summary>
	/// Called by an item of this screen when it is clicked; dropped while the screen manager's input is
	/// disabled. The screens check Settled themselves.
	/// </summary>
	public void OnItemClicked( GUIItem item )
	{
		if( _screenManager == null || _screenManager.IsInputEnabled() )
		{
			OnSelectedEvent( item );
		}
	}
	
	/// <summary>
	/// Called by the ScreenManager when another screen is loaded.
	/// </summary>
	public void BeginExit()
	{
		meState = eGUI_ITEMS_MANAGER_STATE.Exiting;
	}
	
	/// <summary>
	/// Called by the ScreenManager once the exit transition is over, just before the screen is
	/// destroyed.
	/// </summary>
	public void CompleteExit()
	{
		meState = eGUI_ITEMS_MANAGER_STATE.ExitComplete;
		OnExitAnimationCompleted();
	}
	
	public virtual void OnSelectedEvent( GUIItem item )
	{
	}
	
	public virtual void OnEntryAnimationCompleted()
	{
	}
	
	public virtual void OnExitAnimationCompleted()
	{
	}
}
