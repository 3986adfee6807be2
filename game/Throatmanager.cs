/*
 * Turns all throat objects after each player move and locks the player until the turn is done.
 * RotateThroat starts the turn and disables input; Update counts 0.149 seconds, then checks
 * whether a throat body hit the player and re-enables input. StopThroatFor2Sec suppresses turns
 * for two seconds. The lists are filled by InitialiseThroatManager, which must follow Start.
 */
using UnityEngine;
using System.Collections;

public class Throatmanager : MonoBehaviour {

	
	ArrayList m_redThrots;
	ArrayList m_troats;
	private float m_deltatime;
	private bool m_isThroatsMoving;
	private GameObject mMummaPlayer;
	private float m_timer=0;
	private bool m_isManagerStoped;
	
	void Start()
	{
		m_redThrots=new ArrayList();
		m_troats=new ArrayList();
	}

	void Update ()
	{
		if(m_isManagerStoped)
		{
			if(2f>m_timer)
			{
				m_timer+=Time.deltaTime;
			}
		}
		if(m_timer>=2)
		{
			m_timer=0;
			m_isManagerStoped=false;
		}
		
		if(m_isThroatsMoving==true)
		{
			m_deltatime+=Time.deltaTime;
		}
		// At 60 frames per second, about 0.0167 s each, the lock ends on the ninth frame (0.150
		// s).
		if(m_deltatime>0.149f)
		{
			m_deltatime=0;
			m_isThroatsMoving=false;
			MakePlayerMoveable();
		}
	}



	public void InitialiseThroatManager ()
	{
		m_troats.Clear();
		m_redThrots.Clear();
		
		m_troats=new ArrayList(GameObject.FindGameObjectsWithTag("Throt"));
		m_redThrots=new ArrayList(GameObject.FindGameObjectsWithTag("RedThrot"));
	}

	public void RotateThroat (GameObject mumma)
	{
		// While stopped, the throats do not turn and input is not locked.
		if(m_isManagerStoped)
			return;
		
		if(mumma==null)
		{
			return;
		}
		
		mMummaPlayer=mumma;
	
		
		m_isThroatsMoving=true;
		mMummaPlayer.GetComponent<MummaMovementControler>().MakePlayerUnMoveable();
		
		if(m_troats!=null)
		{
			foreach (GameObject troatObject in m_troats)
			{
				if(troatObject!=null)
				{
					troatObject.GetComponent<ThrotRotation>().StartThroatRotation();
				}
			}
		}
		
		if(m_redThrots!=null)
		{
			foreach (GameObject redTroatObject in m_redThrots)
			{
				if(redTroatObject!=null)
				{
					redTroatObject.GetComponent<RedThrotRotation>().RotateRedThroat();
				}
			}
		}
		
	}

	private void MakePlayerMoveable ()
	{
		// Each component is tested first because EatCake destroys both at level end.
		if(mMummaPlayer.GetComponent<MummaMove>())
		{
			mMummaPlayer.GetComponent<MummaMove>().CheckKilledBythroat();
		}
		
		if(mMummaPlayer.GetComponent<MummaMovementControler>())
		{
			mMummaPlayer.GetComponent<MummaMovementControler>().MakePlayerMoveable();
		}
		
		
	}



	public void StopThroatFor2Sec ()
	{
		m_isManagerStoped=true;
		m_timer=0;
	}
}
