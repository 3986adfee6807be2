/*
 * Slides the player toward a target point a fixed step per frame, then hands control to
 * MummaMovementControler.EatCake once it lands exactly on the target. Starting a move also alerts
 * the obstacle manager and, on some levels, scrolls the camera. Collisions with throat bodies only
 * set flags; Throatmanager later calls CheckKilledBythroat to report the death after the throats
 * finish turning.
 */
using UnityEngine;

public class MummaMove : MonoBehaviour {

	float fMummaSpeed;
	public bool _isMummaMoving;
	Vector3 targetPosition;
	
	//Camera:
	float fCameraTarget_x;
	
	private TileManager m_TileManager;
	
	bool bPlayerKilleRed;
	bool bPlayerKill;
	
	// Use this for initialization
	void Start () 
	{
		_isMummaMoving=false;
		targetPosition=Vector3.zero;
		// Units per frame, not per second: a one-unit step takes five frames.
		fMummaSpeed=0.2f;//change this speed value for difficulty
		
		m_TileManager=GameObject.Find("TileManager").GetComponent<TileManager>();
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(_isMummaMoving==true)
		{
			MoveMummaToTarget();
			
			// Exact equality works because Mathf.MoveTowards returns the target itself once it is
			// within one step.
			if(this.transform.position==targetPosition)
			{
				CompleteMummaMovement();
			}
		}
	}
	
	void LateUpdate ()
	{
		if(this._isMummaMoving)
		{
			// Completion clears _isMummaMoving, so a move finished in Update is not completed
			// again here.
			if(this.transform.position==targetPosition)
			{
				CompleteMummaMovement();
			}
		}
		
	}
	
	void MoveMummaToTarget()
	{
		
		transform.position=new Vector3(Mathf.MoveTowards( transform.position.x,targetPosition.x,fMummaSpeed),
		                               Mathf.MoveTowards( transform.position.y,targetPosition.y,fMummaSpeed),
		                               transform.position.z);
	}
	
	public void MoveMummaTo( Vector3 position)
	{
		this.gameObject.GetComponent<playerAnimation>().CatMoveAnimation ();
		targetPosition=position;
		_isMummaMoving=true;
		GameObject.Find("ObstcleManager").GetComponent<ObstacleActionManager>().PlayerStartMove();
		if(IsCamMoveable())
		{
			if(Mathf.Abs(targetPosition.x - this.transform.position.x) > 0.5f)
			{
				Camera.main.GetComponent<CameraMovement>().SlideCameraInX ((targetPosition.x - this.transform.position.x));
				
			}
		}
	}
	
	bool IsCamMoveable ()
	{
		// Example: level 33 gives 13, so scrolling may apply; level 25 gives 5, and level 15 is
		// excluded outright.
		if(DataHandler.GetCurrentleve()%20<=10||DataHandler.GetCurrentleve()==15)
			return false;
		

		float x = m_TileManager.GetTileIndexOfPosition(targetPosition).x;
		
		if(this.transform.position.x<targetPosition.x&&x>3&&x<10)
		{
			return true;
		}
		if(this.transform.position.x>targetPosition.x&&x>=3&&x<=8)
		{
			return true;
		}
		
		
		return false;
		
	}
	
	

	
	void CompleteMummaMovement()
	{
		targetPosition=Vector3.zero;
		_isMummaMoving=false;
		this.gameObject.GetComponent<MummaMovementControler>().EatCake();
	}
	
	#region Collision
	
	
	
	void OnCollisionEnter(Collision c1)
	{
		if(c1.transform.tag=="ThrotBody")
		{
			bPlayerKill=true;
		}
		if(c1.transform.tag=="RedThrotBody")
		{
			bPlayerKilleRed=true;
		}
	}
	
	public void CheckKilledBythroat()
	{
		if(bPlayerKill)
		{
			GameObject.Find("LevelManager").GetComponent<PlayerManager>().PlayerKilledByThrot();
			// Flags are reset only after being reported, so one contact yields one kill call.
			bPlayerKill=false;
		}
		if(bPlayerKilleRed)
		{
			GameObject.Find("LevelManager").GetComponent<PlayerManager>().PlayerKilledByRedThrot();
			bPlayerKilleRed=false;
		}
	}
	
	#endregion
}
