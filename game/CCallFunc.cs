using UnityEngine;

/// <summary>
/// Instant action that calls its callback once.
/// </summary>
public class CCallFunc : CAction
{
	public delegate void CallBack();
	
	private CallBack mCallBack;
	
	public void actionWithCallBack( CallBack callBack )
	{
		mCallBack = callBack;
		mfDuration = 0.0f;
	}
	
	public override float step( float dt )
	{
		if( meState != ActionState.ActionRun )
		{
			return dt;
		}
		
		// Complete before the call, so a callback that ends the holder finds nothing left to run.
		meState = ActionState.ActionComplete;
		
		if( mCallBack != null )
		{
			mCallBack();
		}
		return dt;
	}
}
