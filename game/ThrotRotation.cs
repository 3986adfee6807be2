using UnityEngine;

/// <summary>
/// Turns this blocker a quarter turn clockwise per player step, at 10 degrees a frame, until its z
/// angle rounds to the target.
/// </summary>
public class ThrotRotation : MonoBehaviour {

	public GameObject _body;

	private bool _isroatation;
	private float mfSpeedOfThroatRotation;
	private GameObject mPlayerMumma;
	private float mfRoationAngle;

	// Use this for initialization
	void Start () {
		_isroatation=false;
		 mPlayerMumma = GameObject.FindGameObjectWithTag("Mumma");
		 mfRoationAngle=this.transform.eulerAngles.z;
		 mfSpeedOfThroatRotation=10f;
	}
	
	// Update is called once per frame
	void Update () {
		if(_isroatation)
		{
			RotateThroat();
		}
	}
	
	public void StartThroatRotation()
	{
		_isroatation=true;
		// eulerAngles.z is a float, so /90*90 does not snap to a multiple of 90; the target is
		// simply 90 below the current angle, e.g. 180 gives 90, 0 gives -90.
		mfRoationAngle=(this.transform.eulerAngles.z/90)*90-90;
		if(mfRoationAngle>=360)
		{
			mfRoationAngle=359.9f;
		}
	}
	
	private void RotateThroat ()
	{
		this.transform.eulerAngles-=new Vector3(0,0,Mathf.MoveTowardsAngle(0,90,mfSpeedOfThroatRotation));
		// Unity reports z in [0, 360), so a -90 target is matched by a reading of 270. Rounding
		// matches a reading just below the target, such as 89.999, and 359.999 counts as 0.
		if(Mathf.Round(mfRoationAngle)==Mathf.Round(this.transform.eulerAngles.z)%360||(Mathf.Round(mfRoationAngle)==-90&&Mathf.Round(this.transform.eulerAngles.z)==270))
		{
			_isroatation=false;
			// Keeps the target inside (-360, 360) for the next turn.
			mfRoationAngle=mfRoationAngle%360;
		}
	}
	
	private bool IsThroatAtPosition()
	{
		if(DifrenceFloat(mfRoationAngle,this.transform.eulerAngles.z)<0)
		{
			return true;
		}
		if(DifrenceFloat(mfRoationAngle,this.transform.eulerAngles.z)>360)
		{
			return true;
		}
		return false;
	}
	
	float DifrenceFloat(float a, float b)
	{
		if(a>=b)
		{
			return a-b;
		}
		else return b-a;
	}
	
	void CheckThroatAtPlayer()
	{
	}
	
	void IsRedThroatAtPlayer()
	{
		if(mPlayerMumma==null)
		{
			mPlayerMumma = GameObject.FindGameObjectWithTag("Mumma");
		}
		
		if(mPlayerMumma!=null)
		{
			if(Vector3.Distance(_body.transform.position, mPlayerMumma.transform.position)<0.4f)
			{
				GameObject.Find("LevelManager").GetComponent<PlayerManager>().PlayerKilledByThrot();
			}
		}
	}
}
