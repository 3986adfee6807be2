using UnityEngine;

/// <summary>
/// Exponential easing: 2^(10(t-1)) in, 1-2^(-10t) out, and the two halves joined for in-out.
/// </summary>
public class CEaseExponential : CEaseNone
{
	protected override float ease( float t )
	{
		switch( meEaseType )
		{
		case EaseType.EaseIn:
			return Mathf.Pow( 2.0f, 10.0f * ( t - 1.0f ) );
		case EaseType.EaseOut:
			return 1.0f - Mathf.Pow( 2.0f, -10.0f * t );
		default:
			if( t < 0.5f )
			{
				return Mathf.Pow( 2.0f, 20.0f * t - 10.0f ) / 2.0f;
			}
			return ( 2.0f - Mathf.Pow( 2.0f, 10.0f - 20.0f * t ) ) / 2.0f;
		}
	}
}
