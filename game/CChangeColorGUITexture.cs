using UnityEngine;

/// <summary>
/// Fades a GUITexture's color from its colour when the action starts to the given one.
/// </summary>
public class CChangeColorGUITexture : CAction
{
	private GUITexture mTarget;
	private Color mStartColor;
	private Color mEndColor;
	
	public void actionWith( GUITexture target, Color color, float duration )
	{
		mTarget = target;
		mEndColor = color;
		mfDuration = duration;
	}
	
	public override void startAction()
	{
		base.startAction();
		if( mTarget != null )
		{
			mStartColor = mTarget.color;
		}
	}
	
	public override void update( float t )
	{
		if( mTarget == null )
		{
			return;
		}
		
		mTarget.color = ( t == 1.0f ) ? mEndColor : Color.Lerp( mStartColor, mEndColor, t );
	}
}
