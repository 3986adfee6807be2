using UnityEngine;

/// <summary>
/// Cubic easing: t^3 in, 1-(1-t)^3 out, and the two halves joined for in-out.
/// </summary>
public class CEaseCubic : CEaseNone
{
	protected override float ease( float t )
	{
		switch( meEaseType )
		{
		case EaseType.EaseIn:
			return t * t * t;
		case EaseType.EaseOut:
		{
			float t_inv = 1.0f - t;
			return 1.0f - t_inv * t_inv * t_inv;
		}
		default:
		{
			if( t < 0.5f )
			{
				return 4.0f * t * t * t;
			}
			float t_inv = 2.0f - 2.0f * t;
			return 1.0f - t_inv * t_inv * t_inv / 2.0f;
		}
		}
	}
}
