/*
 * Gives CEaseNone's elastic curves, picked by meEaseType. CEaseNone calls ease only for t strictly
 * between 0 and 1, so it pins the two ends itself.
 */
using UnityEngine;

/// <summary>
/// Elastic easing: a decaying sine (period 0.3, 0.45 for in-out) that overshoots before settling.
/// </summary>
public class CEaseElastic : CEaseNone
{
	protected override float ease( float t )
	{
		switch( meEaseType )
		{
		case EaseType.EaseIn:
		{
			float t_period = 0.3f;
			// A quarter-period shift puts the sine at -1 at the anchored end. At t = 1, t_one = 0
			// and the phase is -π/2, so EaseIn returns exactly 1.
			float t_shift = t_period / 4.0f;
			float t_one = t - 1.0f;
			return -Mathf.Pow( 2.0f, 10.0f * t_one ) * Mathf.Sin( ( t_one - t_shift ) * 2.0f * Mathf.PI / t_period );
		}
		case EaseType.EaseOut:
		{
			float t_period = 0.3f;
			float t_shift = t_period / 4.0f;
			return Mathf.Pow( 2.0f, -10.0f * t ) * Mathf.Sin( ( t - t_shift ) * 2.0f * Mathf.PI / t_period ) + 1.0f;
		}
		default:
		{
			float t_period = 0.45f;
			float t_shift = t_period / 4.0f;
			float t_one = 2.0f * t - 1.0f;
			if( t_one < 0.0f )
			{
				return -0.5f * Mathf.Pow( 2.0f, 10.0f * t_one ) * Mathf.Sin( ( t_one - t_shift ) * 2.0f * Mathf.PI / t_period );
			}
			return 0.5f * Mathf.Pow( 2.0f, -10.0f * t_one ) * Mathf.Sin( ( t_one - t_shift ) * 2.0f * Mathf.PI / t_period ) + 1.0f;
		}
		}
	}
}
