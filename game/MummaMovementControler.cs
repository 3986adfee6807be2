/*
 * Reads taps and arrow keys, turns each into a one-tile move that MummaMove carries out, and
 * counts cakes eaten until the level ends. A move is refused while the player is moving or locked;
 * Throatmanager locks it during each throat turn, and the trophy popup locks it too. When
 * MummaMove arrives, EatCake removes any cake found by the move's ray, updates the screen text and
 * triggers the obstacle actions; the last cake completes the level instead.
 */
using UnityEngine;


/// <summary>
/// Mumma movement controler. This script will controll 
/// mumma movements.
/// </summary>
public class MummaMovementControler : MonoBehaviour {
    
	///////////////////TouchDetection/////////////
	int iTouchDirection;
	/// <summary>
	/// Set on a press and cleared after a move is issued, so one press triggers at most one move.
	/// </summary>
	private bool mIstouch;
	///////////////////////////////////////////
	
	private GameObject m_ckakeObject;
	/// <summary>
	/// Remaining cakes; set by setNumberOfCakes and decremented per cake eaten, with the level
	/// ending when it reaches zero.
	/// </summary>
	public int totalOfCake=0;
	
	
	private TileManager _tileManager;
	private bool m_isMoveableMumma;
	
	public GameObject _scoreAnimation;
	

	
	private GameObject _gamePlaySound;
	
	// Use this for initialization
	void Start () 
	{
		m_isMoveableMumma=true;
		iTouchDirection=0;
		_tileManager=GameObject.Find("TileManager").GetComponent<TileManager>();
		_gamePlaySound=GameObject.Find("GamePlaySound");
		GameObject.Find("LevelManager").GetComponent<PlayerManager>().CraetePlayerType(DataHandler.GetPlayerType());
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Input is read only when MummaMove is idle and no lock is in place.
		if(gameObject.GetComponent<MummaMove>()._isMummaMoving==true||!m_isMoveableMumma)
		{
			return;
		}
		
		InputDetection();
	}
	
	private void InputDetection ()
	{
		if(Input.GetMouseButtonDown(0))
		{
			// Codes: 1 up, 2 right, 3 down, 4 left, 0 own tile, -1 anything else, which matches no
			// branch below.
			iTouchDirection =GetTuochDirection(Input.mousePosition);
			mIstouch=true;
			if(iTouchDirection==0)
			{
				ThinkMumma();	
			}
		}
		
		if(Input.GetMouseButtonUp(0))
		{
			iTouchDirection=0;
			mIstouch=false;
		}
		
		// A key and a tap share each branch, so either source yields the same move.
		if(Input.GetKeyDown(KeyCode.DownArrow)||(iTouchDirection==3&&mIstouch==true))
		{
			m_ckakeObject=null;
			MoveMummaDown();
			mIstouch=false;
		}
		if(Input.GetKeyDown(KeyCode.UpArrow)||(iTouchDirection==1&&mIstouch==true))
		{
			m_ckakeObject=null;
			mIstouch=false;
			MoveMummaUp();
		}
		if(Input.GetKeyDown(KeyCode.LeftArrow)||(iTouchDirection==4&&mIstouch==true))
		{
			m_ckakeObject=null;
			MoveMummaLeft();
			mIstouch=false;
		}
		if(Input.GetKeyDown(KeyCode.RightArrow)||(iTouchDirection==2&&mIstouch==true))
		{
			m_ckakeObject=null;
			MoveMummaRight();
			mIstouch=false;
		}
	}
	
	void MoveMummaLeft()
	{
		RaycastHit[] hits;
		// The ray reaches 1.2 times the player's x scale; with scale 1 that is 1.2 units, enough
		// to hit the adjacent tile. Any throat body in reach cancels the move, and a cake in reach
		// is kept for EatCake.
		hits = Physics.RaycastAll(this.transform.position, -Vector3.right, this.transform.lossyScale.x  * 1.2f);
		for(int i = 0; i < hits.Length; i++)
		{
			if(hits[i].transform.tag == "ThrotBody")
			{
				return;
			}
			if(hits[i].transform.tag == "RedThrotBody")
			{
				return;
			}
			if(hits[i].transform.tag == "cake")
			{
				m_ckakeObject = hits[i].transform.gameObject;
			}
		}
		// Runs at most once: the player faces left and moves to the first hit's x and y, keeping
		// its own z; with no hits nothing moves.
		for(int i = 0; i < hits.Length; i++)
		{
			transform.eulerAngles = new Vector3(0,0,0);
			this.transform.gameObject.GetComponent<MummaMove>().MoveMummaTo(new Vector3(hits[i].transform.position.x,hits[i].transform.position.y,this.transform.position.z ));
			
			break;
		}
	}
	
	/// <summary>
	/// Mirrors MoveMummaLeft; up and down below follow the same pattern with facings of 270 and 90
	/// degrees.
	/// </summary>
	void MoveMummaRight()
	{
		RaycastHit[] hits;
		hits = Physics.RaycastAll(this.transform.position, Vector3.right, this.transform.lossyScale.x  * 1.2f);
		for(int i = 0; i < hits.Length; i++)
		{
			if(hits[i].transform.tag == "ThrotBody")
			{
				return;
			}
			if(hits[i].transform.tag == "RedThrotBody")
			{
				return;
			}
			
			if(hits[i].transform.tag == "cake")
			{
				m_ckakeObject = hits[i].transform.gameObject;
			}
		}
		for(int i = 0; i < hits.Length; i++)
		{
			
			transform.eulerAngles = new Vector3(0,0,180);
			this.transform.gameObject.GetComponent<MummaMove>().MoveMummaTo(new Vector3(hits[i].transform.position.x,hits[i].transform.position.y,this.transform.position.z ));
			
			break;
		}
	}
	
	void MoveMummaUp()
	{
		RaycastHit[] hits;
		hits = Physics.RaycastAll(this.transform.position, Vector3.up, this.transform.lossyScale.x  * 1.2f);
		for(int i = 0; i < hits.Length; i++)
		{
			if(hits[i].transform.tag == "ThrotBody")
			{
				return;
			}
			if(hits[i].transform.tag == "RedThrotBody")
			{
				return;
			}
			if(hits[i].transform.tag == "cake")
			{
				m_ckakeObject = hits[i].transform.gameObject;
			}
		}
		for(int i = 0; i < hits.Length; i++)
		{
		transform.eulerAngles = new Vector3(0,0,270);
		this.transform.gameObject.GetComponent<MummaMove>().MoveMummaTo(new Vector3(hits[i].transform.position.x,hits[i].transform.position.y,this.transform.position.z ));
		
			break;
		}
		
	}
	
	void MoveMummaDown()
	{
		RaycastHit[] hits;
		hits = Physics.RaycastAll(this.transform.position, -Vector3.up, this.transform.lossyScale.x  * 1.2f);
		for(int i = 0; i < hits.Length; i++)
		{
			if(hits[i].transform.tag == "ThrotBody")
			{
				return;
			}
			if(hits[i].transform.tag == "RedThrotBody")
			{
				return;
			}
			if(hits[i].transform.tag == "cake")
			{
				m_ckakeObject = hits[i].transform.gameObject;
			}
		}
		for(int i = 0; i < hits.Length; i++)
		{
		
			transform.eulerAngles = new Vector3(0,0,90);
			this.transform.gameObject.GetComponent<MummaMove>().MoveMummaTo(new Vector3(hits[i].transform.position.x,hits[i].transform.position.y,this.transform.position.z ));
			
			break;
		}
	}
	
	private void ThinkMumma ()
	{
		gameObject.GetComponent<playerAnimation>().CatThinkAnimation();
		_gamePlaySound.GetComponent<GamePlaySound>().PlayerThink();
	}
	
		
	///////////////////////////////TouchDirection Detect////////////////////
	
	int GetTuochDirection(Vector3 touchpoint)
	{
		// Compares the tile indices of the player and the tapped world point. Example: a player at
		// (4,5) and a tap on (4,4) gives 3, the down code; a tap on (5,5) gives 2.
		Vector2 playerIndex=_tileManager.GetTileIndexOfPosition(this.transform.position);
		
		Vector2 touchIndex =_tileManager.GetTileIndexOfPosition(Camera.main.ScreenToWorldPoint(touchpoint));
		
		if(playerIndex.y==touchIndex.y+1&&playerIndex.x==touchIndex.x)
		{
			return 3;
		}
		else if(playerIndex.y==touchIndex.y-1&&playerIndex.x==touchIndex.x)
		{
			return 1;
		}
		else if(playerIndex.x==touchIndex.x+1&&playerIndex.y==touchIndex.y)
		{
			return 4;
		}
		else if(playerIndex.x==touchIndex.x-1&&playerIndex.y==touchIndex.y)
		{
			return 2;
		}
		else if(playerIndex.x==touchIndex.x&&playerIndex.y==touchIndex.y)
		{
			return 0;
		}
		return -1;
	}
	
	
	///////////////////////////////////////
	#region EatenCake
	
	public void EatCake()
	{
		// Called by MummaMove at the end of every move, with m_ckakeObject left by the ray search
		// or null.
		if(m_ckakeObject!=null)								//Check If theres a Cake
		{
			_gamePlaySound.GetComponent<GamePlaySound>().PlayerEateCake();
			Destroy(m_ckakeObject);							//Delete Cake
			m_ckakeObject=null;	
			totalOfCake--;									
			Instantiate(_scoreAnimation);  
			GameObject.Find("GamePlay").GetComponent<GamePlayManager>().UpdateScreenTextData(true);

			// On the last cake both movement components are removed and the method returns before
			// PlayerFinishMove, so obstacles do not act after the level ends.
			if(totalOfCake==0)
			{
				_gamePlaySound.GetComponent<GamePlaySound>().PlayerLough();
				GameObject.Find("LevelManager").GetComponent<LevelManger>().LevelCompleted();
				Destroy(gameObject.GetComponent<MummaMovementControler>());
				Destroy(gameObject.GetComponent<MummaMove>());
				return;
			}
		}
		else
		{
			 GameObject.Find("GamePlay").GetComponent<GamePlayManager>().UpdateScreenTextData(false);
		}
		// Obstacle actions run after each move; the throat turn started here locks input until
		// Throatmanager releases it.
		GameObject.Find("ObstcleManager").GetComponent<ObstacleActionManager>().PlayerFinishMove();
	}
	
	public void setNumberOfCakes(int pNumberOfcakes)
	{
		totalOfCake = pNumberOfcakes;
	}

	#endregion
	
	public void MakePlayerMoveable ()
	{
		m_isMoveableMumma=true;
	}
	
	public void MakePlayerUnMoveable ()
	{
		m_isMoveableMumma=false;
	}

	/// <summary>
	/// Opens the popup for the first of 14 trophies whose status is 0, using its 1-based number;
	/// statuses 1,1,0 give trophy 3. The status array needs at least 14 entries.
	/// </summary>
	public void CheckTrophies ()
	{
		Debug.Log("Checking Trophies");
		
		int[] trophiesStatus=DataHandler.GetAllTrophiesStatous();
		
		for (int i = 0; i < 14; i++) 
		{
			Debug.Log(trophiesStatus[i]);
			if(trophiesStatus[i]==0)
			{
				Debug.Log("Trophie "+(i+1)+" is not Clear");
				GenerateThophies (i+1);
				break;
			}
		}
		
	}
	
	
	private void GenerateThophies (int thopNo)
	{
		// The screen manager is found by its instance name; the player stays locked until
		// MakePlayerMoveable is called.
		ScreenManager _scrnMnger = GameObject.Find("PlayAreaScreenmanager(Clone)").GetComponent<ScreenManager>();
		DataHandler.SetCurrentTrophies(thopNo);
		DataHandler.SetClearThophieNo(thopNo);
		_scrnMnger.LoadScreen("TrophiesPopup");
		MakePlayerUnMoveable();
	}
	
}
