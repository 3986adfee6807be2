/*
 * Starts every non-null child together and gives each step's same dt to each child still running.
 * Its duration is the longest child's.
 */
using UnityEngine;

/// <summary>
/// Runs its actions together and ends when all of them have ended.
/// </summary>
public class CSpawnAction : CAction
{
	private CAction[] mActions = new CAction[0];
	
	public void actionWithActions( CAction[] actions )
	{
		mActions = ( actions != null ) ? actions : new CAction[0];
		
		mfDuration = 0.0f;
		foreach( CAction action in mActions )
		{
			if( action != null )
			{
				mfDuration = Mathf.Max( mfDuration, action.getDuration() );
			}
		}
	}
	
	public override void startAction()
	{
		base.startAction();
		
		foreach( CAction action in mActions )
		{
			if( action != null )
			{
				action.startAction();
			}
		}
	}
	
	public override float step( float dt )
	{
		if( meState != ActionState.ActionRun )
		{
			return dt;
		}
		
		bool t_allDone = true;
		float t_left = dt;
		
		foreach( CAction action in mActions )
		{
			if( action == null || action.isDone() )
			{
				continue;
			}
			
			float t_actionLeft = action.step( dt );
			
			if( action.isDone() )
			{
				// The leftover returned is the smallest left by children that finish in this step.
				// With leftovers of 0.03 and 0.07 it returns 0.03. If no child finishes now, it
				// stays dt.
				t_left = Mathf.Min( t_left, t_actionLeft );
			}
			else
			{
				t_allDone = false;
			}
		}
		
		if( !t_allDone )
		{
			// Returning zero while any child runs keeps an enclosing CSequence from passing the
			// rest of the frame on.
			return 0.0f;
		}
		
		meState = ActionState.ActionComplete;
		return t_left;
	}
}
