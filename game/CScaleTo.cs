/*
 * Tweens localScale x and y from the values read in startAction to those set in actionWith, by the
 * progress t handed to update.
 */
using UnityEngine;

/// <summary>
/// Scales the target's localScale x and y to the given values; z is kept.
/// </summary>
public class CScaleTo : CAction
{
	private GameObject mTarget;
	private Vector2 mvStartScale;
	private Vector2 mvEndScale;
	
	public void actionWith( GameObject target, Vector2 scale, float duration )
	{
		mTarget = target;
		mvEndScale = scale;
		mfDuration = duration;
	}
	
	public override void startAction()
	{
		base.startAction();
		if( mTarget != null )
		{
			Vector3 t_scale = mTarget.transform.localScale;
			mvStartScale = new Vector2( t_scale.x, t_scale.y );
		}
	}
	
	public override void update( float t )
	{
		if( mTarget == null )
		{
			return;
		}
		
		float t_x = mvEndScale.x;
		float t_y = mvEndScale.y;
		if( t != 1.0f )
		{
			t_x = mvStartScale.x + ( mvEndScale.x - mvStartScale.x ) * t;
			t_y = mvStartScale.y + ( mvEndScale.y - mvStartScale.y ) * t;
		}
		// z is read again on every update, so a z changed elsewhere during the action is kept.
		mTarget.transform.localScale = new Vector3( t_x, t_y, mTarget.transform.localScale.z );
	}
}
