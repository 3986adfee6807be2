using UnityEngine;

//In this Script
//Falling Tile Actions Will be handling
// 


/*	STATE MACHINE ::::
 * Tile.IsActive = false;
 * playerAtTile = false;
 * 
 * playerIsMoved()
 * {
 * 	IF playerAtTile
 * 		playerAtTile = true;
 * }
 */
public class FallingTileAction : AnimationInMono {
	
	private GameObject mPlayerObject;
	private bool m_playerAtTile;
	public Texture[] _animationTexture;
	public GameObject _actionHoder;
	private TextureAnimation m_animationAction;
    private GameObject m_actionHolderObject;
	// Use this for initialization
	void Start () {
		 // Each tile owns its own animation holder, which is destroyed together with the tile.
		 m_actionHolderObject = Instantiate(_actionHoder)as GameObject ;
		m_animationAction = m_actionHolderObject.GetComponent<TextureAnimation>();
	}
	// if player Moved then start animation
	public void PlayerMoved(){
		// Only marks the tile here. The fall happens later, in DestroyTileAfterPlayerMove, once
		// the player has stepped off.
		if (IsPlayerAtFallingTile()) {
			m_playerAtTile = true;
		}
	}
	//check Player Is At Falling Tile
	private bool IsPlayerAtFallingTile(){
		if (mPlayerObject == null) {
			mPlayerObject = GameObject.FindGameObjectWithTag ("Mumma");
		}
		if(mPlayerObject.transform.position.x == transform.position.x){
			if(mPlayerObject.transform.position.y == transform.position.y){
				return true;
			}
		}
		return false;
	}
	// start faling animation 
	public void DestroyTileAfterPlayerMove(){
		// Falls only if the player has stood on this tile at some point.
		if(m_playerAtTile){
            if (GameObject.Find("GamePlaySound").GetComponent<GamePlaySound>()._isSound)
            {
                gameObject.GetComponent<AudioSource>().Play();
            }
			m_animationAction.StartTextureAnimation(gameObject,_animationTexture,this,1);
		 
		}
	}
	// Call when falling animataion finish;
	public override void FinishAnimationCallback()
	{
		// The tile and its holder are removed together when the fall animation ends.
		Destroy(gameObject);
		Destroy(m_actionHolderObject);
	}
}
