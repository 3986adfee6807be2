using UnityEngine;

/// <summary>
/// Runs its actions one after another; time left over when one ends goes to the next, so instant
/// actions run in the same frame as the one before them.
/// </summary>
public class CSequence : CAction
{
	private CAction[] mActions = new CAction[0];
	private int miCurrent = 0;
	
	public void actionWithActions( CAction[] actions )
	{
		mActions = ( actions != null ) ? actions : new CAction[0];
		
		mfDuration = 0.0f;
		foreach( CAction action in mActions )
		{
			if( action != null )
			{
				mfDuration += action.getDuration();
			}
		}
	}
	
	public override void startAction()
	{
		base.startAction();
		miCurrent = 0;
		StartCurrent();
	}
	
	public override float step( float dt )
	{
		if( meState != ActionState.ActionRun )
		{
			return dt;
		}
		
		while( miCurrent < mActions.Length )
		{
			CAction t_action = mActions[ miCurrent ];
			if( t_action != null )
			{
				dt = t_action.step( dt );
				
				if( !t_action.isDone() )
				{
					return 0.0f;
				}
			}
			
			// A callback may have stopped this sequence.
			if( meState != ActionState.ActionRun )
			{
				return dt;
			}
			
			miCurrent++;
			StartCurrent();
		}
		
		meState = ActionState.ActionComplete;
		return dt;
	}
	
	private void StartCurrent()
	{
		if( miCurrent < mActions.Length && mActions[ miCurrent ] != null )
		{
			mActions[ miCurrent ].startAction();
		}
	}
}
