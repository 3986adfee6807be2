using UnityEngine;

/// <summary>
/// A clickable GUI element on a screen. Its name is what the screens compare, and a click is handed
/// to the GUIItemsManager that collected it in Init; before that the click is dropped.
/// </summary>
public class GUIItem : MonoBehaviour
{
	private GUIItemsManager mItemsManager;
	
	/// <summary>
	/// Called by the owning manager's Init.
	/// </summary>
	public void SetItemsManager( GUIItemsManager manager )
	{
		mItemsManager = manager;
	}
	
	public GUIItemsManager GetItemsManager()
	{
		return mItemsManager;
	}
	
	protected virtual void OnMouseDown()
	{
	}
	
	protected virtual void OnMouseUp()
	{
	}
	
	protected virtual void OnMouseUpAsButton()
	{
		// An item whose manager is gone or not Init'ed yet ignores the click.
		if( mItemsManager != null )
		{
			mItemsManager.OnItemClicked( this );
		}
	}
}
