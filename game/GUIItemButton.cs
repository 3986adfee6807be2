using UnityEngine;

/// <summary>
/// Button item: shows _texSelectedState while pressed and _texNormalState again on release. A
/// disabled button shows _texDisabledState and takes no click. A null texture leaves the current one.
/// </summary>
public class GUIItemButton : GUIItem
{
	public Texture2D _texNormalState;
	public Texture2D _texHoverState;
	public Texture2D _texSelectedState;
	public Texture2D _texDisabledState;
	
	private bool mbDisabled = false;
	
	/// <summary>
	/// Works before the manager's Init as well, since it only touches this button.
	/// </summary>
	public void setDisabled( bool disabled )
	{
		mbDisabled = disabled;
		
		if( mbDisabled )
		{
			ShowTexture( _texDisabledState );
		}
		else
		{
			ShowTexture( _texNormalState );
		}
	}
	
	public bool isDisabled()
	{
		return mbDisabled;
	}
	
	protected override void OnMouseDown()
	{
		if( !mbDisabled )
		{
			ShowTexture( _texSelectedState );
		}
	}
	
	protected override void OnMouseUp()
	{
		if( !mbDisabled )
		{
			ShowTexture( _texNormalState );
		}
	}
	
	protected override void OnMouseUpAsButton()
	{
		if( mbDisabled )
		{
			return;
		}
		
		ShowTexture( _texNormalState );
		base.OnMouseUpAsButton();
	}
	
	private void ShowTexture( Texture2D tex )
	{
		GUITexture t_guiTexture = guiTexture;
		if( tex != null && t_guiTexture != null )
		{
			t_guiTexture.texture = tex;
		}
	}
}
