using UnityEngine;

/// <summary>
/// Moves the target's transform.position from where it is when the action starts to the given
/// position.
/// </summary>
public class CMoveTo : CAction
{
	private GameObject mTarget;
	private Vector3 mvStartPosition;
	private Vector3 mvEndPosition;
	
	public void actionWith( GameObject target, Vector3 position, float duration )
	{
		mTarget = target;
		mvEndPosition = position;
		mfDuration = duration;
	}
	
	public override void startAction()
	{
		base.startAction();
		if( mTarget != null )
		{
			mvStartPosition = mTarget.transform.position;
		}
	}
	
	public override void update( float t )
	{
		if( mTarget == null )
		{
			return;
		}
		
		// Not clamped, so an elastic ease may overshoot.
		mTarget.transform.position = ( t == 1.0f ) ? mvEndPosition : mvStartPosition + ( mvEndPosition - mvStartPosition ) * t;
	}
}
