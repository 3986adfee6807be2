using UnityEngine;

/*HANDLES :::
 * 		ACTION OF JELLY FISH ON 
 * 		PLAYER INSTANCE
 */
/*
 * STATE MACHINE
 * 
 * blue.isVisible = false;
 * blue.isActive = false;
 * 
 * ON PLAYER MOVED
 * {
 * if( player == blue.transform.position() )
 * 	blue.isVisible = true;
 * 	blue.isActive = true;
 * 
 * IF( blue.isActive )
 * 	blue.destroyAll_bomb();
 * else{ return; }
 * 
 * } // end of function;
 * 
 */


public class BlueGreenTileAction : MonoBehaviour {
	private GameObject mPlayerObject;//player Reference
	void Start () {
		//initialize player reference
		mPlayerObject = GameObject.Find("Mumma");
	}
	
	/// <summary>
	/// Exact position equality; this only works because tiles and the player sit on the same grid
	/// coordinates.
	/// </summary>
	private bool IsPlayerAtBGTile(){
		if(transform.position == mPlayerObject.transform.position){
			return true;
		}
		return false;
	}
	public void PlayerMoved(){
	/*
	 * On player equal to Jelly Position 
	 * call funtion to blast Bomb 
	 * otherwise call nothing
	 * 
	 */
		if(IsPlayerAtBGTile()){
			BlostAllBom();
		}else{ return; }
	}
	/*
	 * Call destroy all bomb 
	 */
	private void BlostAllBom(){
		// Detonates every bomb, then removes only this script, so it cannot trigger again while
		// the tile's object stays.
		GameObject.Find("ObstcleManager").GetComponent<BomManager>().BlastAllBom();
		Destroy(this);
		//play sound
		gameObject.GetComponent<AudioSource>().Play();
	}
	/// <summary>
	/// Collision is a second trigger path besides PlayerMoved; either one runs the blast once.
	/// </summary>
	void OnCollisionEnter(Collision c1){
		if (c1.transform.tag == "Mumma") {
			mPlayerObject = c1.transform.gameObject;
			BlostAllBom();
		}
	}
}
