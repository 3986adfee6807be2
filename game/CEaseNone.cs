using UnityEngine;

/// <summary>
/// Wraps a timed action and drives it with an eased progress; this one is linear. The wrapped
/// action is advanced only by this wrapper, and the curve always maps 0 to 0 and 1 to 1.
/// </summary>
public class CEaseNone : CAction
{
	protected CAction mInnerAction;
	protected EaseType meEaseType = EaseType.EaseIn;
	
	public void actionWithAction( CAction action )
	{
		mInnerAction = action;
		mfDuration = ( action != null ) ? action.getDuration() : 0.0f;
	}
	
	/// <summary>
	/// Wraps the action with the given ease type, which the curves of the easing subclasses read.
	/// </summary>
	public void actionWithAction( CAction action, EaseType easeType )
	{
		actionWithAction( action );
		meEaseType = easeType;
	}
	
	public override void startAction()
	{
		base.startAction();
		if( mInnerAction != null )
		{
			mInnerAction.startAction();
		}
	}
	
	public override float step( float dt )
	{
		float t_left = base.step( dt );
		
		if( isDone() && mInnerAction != null )
		{
			mInnerAction.meState = ActionState.ActionComplete;
		}
		return t_left;
	}
	
	public override void update( float t )
	{
		if( mInnerAction == null )
		{
			return;
		}
		
		if( t <= 0.0f )
		{
			mInnerAction.update( 0.0f );
		}
		else if( t >= 1.0f )
		{
			mInnerAction.update( 1.0f );
		}
		else
		{
			mInnerAction.update( ease( t ) );
		}
	}
	
	/// <summary>
	/// The curve, for t strictly between 0 and 1.
	/// </summary>
	protected virtual float ease( float t )
	{
		return t;
	}
}
