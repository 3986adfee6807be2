using UnityEngine;

/// <summary>
/// Turns the target's localEulerAngles to the given angles. The raw numbers are interpolated, so
/// 1260 degrees about z spins three and a half turns.
/// </summary>
public class CRotateTo : CAction
{
	private GameObject mTarget;
	private Vector3 mvStartAngles;
	private Vector3 mvEndAngles;
	
	public void actionWith( GameObject target, Vector3 angles, float duration )
	{
		mTarget = target;
		mvEndAngles = angles;
		mfDuration = duration;
	}
	
	public override void startAction()
	{
		base.startAction();
		if( mTarget != null )
		{
			mvStartAngles = mTarget.transform.localEulerAngles;
		}
	}
	
	public override void update( float t )
	{
		if( mTarget == null )
		{
			return;
		}
		
		mTarget.transform.localEulerAngles = ( t == 1.0f ) ? mvEndAngles : mvStartAngles + ( mvEndAngles - mvStartAngles ) * t;
	}
}
