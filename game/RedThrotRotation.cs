using UnityEngine;

/*
 * STATE MACHINE :::
 * 
 * isrotate = false;
 * holder.rot = holder.rot* 90/90 +90;
 * 
 * 
 * 	IF(player Over Thoratr)
 * 	{
 * 	roat(90);
 * 
 * 	rotate(90)
 * 	{
 * 	isRotate = true;
 * 	reference angle = holder.roatation. * 90/90 + 90;
 * }
 */

public class RedThrotRotation : MonoBehaviour {
	/// <summary>
	/// Turns the object by 90 degrees each time it is triggered, at 10 degrees per frame.
	/// </summary>
	public GameObject _body;
	private bool _isroatation;
	private float mfSpeedOfThroatRotation;
	private float mfRoationAngle;
	
	void Start () {
		_isroatation = false;
		mfRoationAngle = gameObject.transform.eulerAngles.z;
		mfSpeedOfThroatRotation = 10.0f;
	}
	
	void Update () {
		
		if (_isroatation) {
			RotateThroat ();
		}
	}
	
	
	public void RotateRedThroat(){
		_isroatation = true;
		// The target is 90 degrees past the current angle. For example, from 270 the target is
		// 360, which the stop check also matches as 0.
		mfRoationAngle =  ((gameObject.transform.eulerAngles.z *90/90)+90);
		
	}
	
	private void RotateThroat(){
		// MoveTowardsAngle(0, 90, 10) always returns 10, so each frame adds 10 degrees.
		gameObject.transform.eulerAngles += new Vector3(0,0,Mathf.MoveTowardsAngle(0,90,mfSpeedOfThroatRotation));
		// Compares rounded angles, so a reading just below the target, such as 89.999, matches,
		// and also stops on 360 versus 0, because Unity reports eulerAngles within 0–360.
		if(Mathf.Round(mfRoationAngle)%360 == Mathf.Round(transform.eulerAngles.z)%360 || (Mathf.Round(mfRoationAngle) ==360 && Mathf.Round(transform.eulerAngles.z)==0 ) || transform.eulerAngles.z > 360)
		{
			_isroatation = false;
			// Wraps the target angle so the next trigger starts from the 0–360 range.
			mfRoationAngle = mfRoationAngle%360;
		}
	 }
	 bool IsThroatAtPosition(){
	 // Within 0.3 degrees counts as reached. A difference above 359.7 means the same angle across
	 // the 0/360 wrap.
	 if (DifrenceFloat(mfRoationAngle, transform.eulerAngles.z) < 0.3f){
	        return true;
	       }
	     if (DifrenceFloat(mfRoationAngle, transform.eulerAngles.z) > 359.7f){
	        return true;
	       } return false;
	   }
	  float DifrenceFloat(float a,float b){
	  	if(a>= b){return (a-b);} return (b-a);
	  }
}
