using UnityEngine;

public enum ActionState { ActionNotRunning = 0, ActionRun, ActionPause, ActionComplete};
public enum eFadeConditions { NoFade = 0, FadeInOnly, FadeOutOnly, FadeInAndOut};

/// <summary>
/// Base of the actions. An action is a component on a holder object and dies with it. Only the
/// outer action is started with runAction; it then advances every frame, while actions inside a
/// sequence, spawn or ease are advanced by their parent through step.
/// </summary>
public class CAction : MonoBehaviour
{
	/// <summary>
	/// Slack so that a duration made of whole frames ends on its last frame despite float sums.
	/// </summary>
	protected const float TIME_EPSILON = 0.0001f;
	
	public ActionState meState = ActionState.ActionNotRunning;
	
	protected float mfDuration = 0.0f;
	protected float mfElapsed = 0.0f;
	
	private bool mbSelfRunning = false;
	
	/// <summary>
	/// Starts this action as the outer one: from now on it advances by itself every frame.
	/// </summary>
	public void runAction()
	{
		startAction();
		mbSelfRunning = true;
	}
	
	/// <summary>
	/// Captures the start values; called when the action begins, by runAction or by its parent.
	/// </summary>
	public virtual void startAction()
	{
		mfElapsed = 0.0f;
		meState = ActionState.ActionRun;
	}
	
	/// <summary>
	/// Advances by dt seconds. Returns the part of dt left over once the action is complete (0 while
	/// it still runs).
	/// </summary>
	public virtual float step( float dt )
	{
		if( meState != ActionState.ActionRun )
		{
			return dt;
		}
		
		mfElapsed += dt;
		
		if( mfElapsed >= mfDuration - TIME_EPSILON )
		{
			float t_left = Mathf.Max( 0.0f, mfElapsed - mfDuration );
			mfElapsed = mfDuration;
			update( 1.0f );
			meState = ActionState.ActionComplete;
			return t_left;
		}
		
		update( mfElapsed / mfDuration );
		return 0.0f;
	}
	
	/// <summary>
	/// Applies progress t, 0 at the start and 1 at the end (an eased t may leave that range).
	/// </summary>
	public virtual void update( float t )
	{
	}
	
	public float getDuration()
	{
		return mfDuration;
	}
	
	public bool isDone()
	{
		return meState == ActionState.ActionComplete;
	}
	
	void Update()
	{
		if( !mbSelfRunning )
		{
			return;
		}
		
		step( Time.deltaTime );
		
		if( meState != ActionState.ActionRun )
		{
			mbSelfRunning = false;
		}
	}
}
