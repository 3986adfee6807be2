/*
 * Animates a guiTexture by looping over a range of frames in _mummaImg. Each mouse press advances
 * mi_AnimationNo through 1, 2, 3, 4 and back to 1, and the matching method sets a new start and
 * end index. AnimateObject runs every frame and steps one image each time _time seconds have
 * gathered.
 */
using UnityEngine;

public class MianmenuMummaAnimation : MonoBehaviour {
	public Texture[] _mummaImg;
	public float _time;
	private float mf_LifeTime;
	private int mi_StartIndex;
	private int mi_EndIndex;
	private int mi_CurrentIndex = 0;
	private int mi_AnimationNo;

	// Use this for initialization
	void Start () {
		
		mf_LifeTime = 0;
		DoDefaultAnimation();
		mi_AnimationNo = 1;
	}
	
	// Update is called once per frame
	void Update () {
		AnimateObject();
		
		if(Input.GetMouseButtonDown(0))
		{
			// mi_AnimationNo runs 1..4 and goes back to 1 after 4.
			mi_AnimationNo++;
			
			if(mi_AnimationNo == 5)
			{
				mi_AnimationNo = 1;	
			}
			
			switch(mi_AnimationNo)
			{
			case 1:
				DoDefaultAnimation();	
				break;
			case 2:
				DoDanceAnimation();
				break;
			case 3:
				DoSmileAnimation();
				break;	
			case 4:
				DoSleepAnimation();
				break;
			}
			
		}	
	}
	
	void DoSleepAnimation()
	{
		mi_StartIndex = 12;
		mi_EndIndex = 13;
	}
	void DoDefaultAnimation()
	{
		mi_StartIndex = 0;
		mi_EndIndex = 7;
	}
	
	
	void DoDanceAnimation()
	{
		mi_StartIndex = 8;
		mi_EndIndex = 11;
		
	}
	void DoSmileAnimation()
	{
		mi_StartIndex = 14;
		mi_EndIndex = 19;
	}
	
	
	/// <summary>
	/// Advances one frame per _time seconds and wraps to mi_StartIndex once mi_EndIndex is reached.
	/// A new range does not jump at once. At frame 3, switching to 12..13 counts up through 4 to 13
	/// before wrapping to 12. At frame 19, switching to 0..7 wraps to 0 on the next step because 19
	/// is not below 7.
	/// </summary>
	void AnimateObject()
	{
		mf_LifeTime+=Time.deltaTime;
		
		if(mf_LifeTime >= _time)
		{
			mf_LifeTime = 0;
			if(mi_CurrentIndex<mi_EndIndex)
			{
				mi_CurrentIndex++;	
			}
			else
			{
				mi_CurrentIndex = mi_StartIndex;
			}
			guiTexture.texture = _mummaImg[mi_CurrentIndex];
		}
		
	}
	
}
