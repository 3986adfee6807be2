using UnityEngine;

/// <summary>
/// Does nothing for the given seconds; used in sequences to wait.
/// </summary>
public class CDelayTime : CAction
{
	public void actionWithDuration( float duration )
	{
		mfDuration = duration;
	}
}
