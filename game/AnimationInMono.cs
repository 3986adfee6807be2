using UnityEngine;

/// <summary>
/// Base for scripts that start a frame animation and want to hear when it ends; TextureAnimation
/// calls FinishAnimationCallback on it.
/// </summary>
public class AnimationInMono : MonoBehaviour
{
	public virtual void FinishAnimationCallback()
	{
	}
}
