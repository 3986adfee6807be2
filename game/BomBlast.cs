/*
 * Runs a bomb tile that blows up when the player stands on its x and y. PlayerMoved checks the
 * position, then calls DoBomBlast and reports the death to PlayerManager. DoBomBlast plays a sound
 * if enabled and starts a blast animation on this object. It also animates the GrayGrass tile
 * sharing its position, using holders made from _actionHolder. Update then removes the bomb once
 * the blast animation stops, and FinishAnimationCallback removes the holders.
 */
using UnityEngine;
using System.Collections;

//in this Script
//Bomb Tile will be handling
//faling, destroying and returing life 
//and intantiateing new bomb

/*
 * Bomb cant be destroy by player and it is stand alone 
 * no one can acess parent class 
 */
/*	STATE MACHINE		:::
 * DestroyTime = 1 sec;
 * isMummaCloseToBom;
 * 
 * ifDestroy()
 * {
 * if(player == bom.position){
 * 	StartCoRoutine(selfDestroy());
 * }
 * }
 * 
 * selfDestroy(){
 * 	initialiseFalling();
 * 	destroy(after 1.5sec)
 * }
 * 
 * 
 */ 

public class BomBlast : AnimationInMono {
	GameObject mPlayerObject;
	public Texture[] _animationTexture;
    public Texture[] _tiletexture;
	public GameObject _actionHolder;
	private TextureAnimation m_actionholder;
    private TextureAnimation m_tileActionHolder;
    private bool _blast;
    private GameObject m_blastHolder;
    private GameObject m_tileHolder;
	// Use this for initialization
	void Start () {
		mPlayerObject = GameObject.FindGameObjectWithTag ("Mumma");
	}

    void Update() {
        // _blast is set only after m_actionholder is assigned in DoBomBlast, so this read never
        // meets a null holder.
        if (_blast && !m_actionholder._isAnimation)
        {
            Destroy(gameObject);
        }
    }
	public void DoBomBlast(){
        if (GameObject.Find("GamePlaySound").GetComponent<GamePlaySound>()._isSound)
        {
          gameObject.GetComponent<AudioSource>().Play();
        }
        // The holder is kept, so a repeated blast reuses it instead of spawning another copy.
        if (m_blastHolder == null)
        {
            m_blastHolder = Instantiate(_actionHolder) as GameObject;
        }
        m_actionholder = m_blastHolder.GetComponent<TextureAnimation>();
		m_actionholder.StartTextureAnimation(gameObject,_animationTexture,this,1);
        _blast = true;
        // Only x and y are compared, so a grass tile at another depth still matches; the search
        // stops at the first match.
        ArrayList lList = new ArrayList(GameObject.FindGameObjectsWithTag("GrayGrass"));
        foreach (GameObject obj in lList)
        {
            if (obj.transform.position.x == transform.position.x && obj.transform.position.y == transform.position.y)
            {
                if (m_tileHolder == null)
                {
                    m_tileHolder = Instantiate(_actionHolder) as GameObject;
                }
                m_tileActionHolder = m_tileHolder.GetComponent<TextureAnimation>();
                m_tileActionHolder.StartTextureAnimation(obj, _tiletexture, this, 1); break;
            }
        }
	}
	public void PlayerMoved(){
		// Unity's == reports a destroyed object as null, so a replaced player is found again here.
		if (mPlayerObject == null) {
			mPlayerObject = GameObject.FindGameObjectWithTag ("Mumma");
		}
		if (mPlayerObject != null) {
			if (mPlayerObject.transform.position.x == transform.position.x) {
				if (mPlayerObject.transform.position.y == transform.position.y) {
					DoBomBlast ();
					// The blast starts first, then the player manager is told of the kill.
					GameObject.Find ("LevelManager").GetComponent<PlayerManager> ().PlayerKilledByBomb ();
				}
			}
		}
	}
	/// <summary>
	/// Only the holders go here; the bomb itself is destroyed by Update.
	/// </summary>
	public override void FinishAnimationCallback()
	{
        if (m_blastHolder != null)
        {
            Destroy(m_blastHolder);
        }
        if (m_tileHolder != null)
        {
            Destroy(m_tileHolder);
        }
	}

}
