using UnityEngine;

/// <summary>
/// Screen whose pages sit side by side, one viewport unit apart. Once settled, a horizontal drag of
/// more than a tenth of the screen width turns the page: to the left the next one, to the right the
/// previous one. The screen's transform moves so the page shown is on screen (x = start x - page).
/// </summary>
public class ScrollAndPaging : GUIItemsManager
{
	public eScrollType _scrollType = eScrollType.ScorllHorizontal;
	public int _noOfPages = 1;
	
	/// <summary>
	/// Page shown, counted from 0.
	/// </summary>
	protected int miCurPage = 0;
	
	private const float DRAG_FRACTION = 0.1f;
	
	private Vector3 mvBasePosition;
	private bool mbScrollReady = false;
	private bool mbDragging = false;
	private float mfDragStartX;
	
	/// <summary>
	/// Init, then shows the first page.
	/// </summary>
	public void InitScroll()
	{
		Init();
		
		mvBasePosition = transform.position;
		miCurPage = 0;
		mbDragging = false;
		mbScrollReady = true;
		ShowPage();
	}
	
	void Update()
	{
		if( !mbScrollReady )
		{
			return;
		}
		
		if( meState != eGUI_ITEMS_MANAGER_STATE.Settled
			|| ( _scrollType != eScrollType.ScorllHorizontal && _scrollType != eScrollType.ScorllAll ) )
		{
			mbDragging = false;
			return;
		}
		
		if( Input.GetMouseButtonDown( 0 ) )
		{
			mbDragging = true;
			mfDragStartX = Input.mousePosition.x;
		}
		
		if( Input.GetMouseButtonUp( 0 ) && mbDragging )
		{
			mbDragging = false;
			float t_drag = Input.mousePosition.x - mfDragStartX;
			
			if( t_drag < -DRAG_FRACTION * Screen.width )
			{
				miCurPage++;
			}
			else if( t_drag > DRAG_FRACTION * Screen.width )
			{
				miCurPage--;
			}
			
			miCurPage = Mathf.Clamp( miCurPage, 0, Mathf.Max( _noOfPages - 1, 0 ) );
			ShowPage();
		}
	}
	
	private void ShowPage()
	{
		transform.position = new Vector3( mvBasePosition.x - miCurPage, mvBasePosition.y, mvBasePosition.z );
	}
}
