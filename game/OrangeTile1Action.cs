using UnityEngine;
using System.Collections;

/*HANDLES ::
 * Change Sprite
 * call for stop trot for 2 secs
 * 
 */

/*
 * STATE MACHINE :::
 * 
 * isPlayerPresent = false;
 * 
 * animationFinish()
 * {
 * 		IF player OUT{
 * 			isPlayerPresent = false;
 * 			}else{
 * 				isPlayerPresent = true;
 * 		}
 * 
 * }
 * 
 * Update()
 * {
 * if(player Over Orange *)
 * {
 * if(isPlayerPresent)
 * 	animationObject.start(pressed);
 * 		callforstopThrat();
 * 			else{
 * 					animationobject.start();
 * 					}
 * }
 * }
 * 
 * callforstopThrat(){
 * 	throatManager.stopThrotForsec(2sec);
 * }
 * 
 */

public class OrangeTile1Action : MonoBehaviour {
	/// <summary>
	/// Pressure tile: stepping on it stops the throat obstacles for 2 seconds, and it resets after
	/// the player leaves.
	/// </summary>
	private GameObject mPlayerObjectl;// configuring player reference
	public GameObject _animationHolder;
	public Texture2D[] _tileAnimTexture;
	private Vector3 m_normalPosition;
	private Vector3 m_pressPosition;
	
	void Start () {
		//set reference
		mPlayerObjectl = GameObject.FindGameObjectWithTag("Mumma");
		// The starting position is saved so the tile can be put back after it is pressed.
		m_normalPosition = transform.position;
	}
	/*
	 * stop Throat 
	 */
	void StopAllThroat(){
		//call for stopthrot
		GameObject.Find("ObstcleManager").GetComponent<Throatmanager>().StopThroatFor2Sec();
	}

	
	void OnCollisionEnter(Collision c1){
		if(c1.transform.tag == "Mumma"){
			if(mPlayerObjectl == null){
				mPlayerObjectl = c1.transform.gameObject;
				}
			// A reset still pending from an earlier exit is cancelled while the player is on the tile.
			StopAllCoroutines();
			StopAllThroat();
			// A rotation of 0 shows the pressed face.
			gameObject.transform.eulerAngles = new Vector3(0,0,0);
			}
	}
	void OnCollisionExit(Collision c){
		if(c.transform.tag == "Mumma"){
            if (GameObject.Find("GamePlaySound").GetComponent<GamePlaySound>()._isSound)
            {
                gameObject.GetComponent<AudioSource>().Play();
            }
            // The tile restores itself 2 seconds after the player steps off, unless the player
            // steps back on first.
            StartCoroutine(Wait2Sec());
			gameObject.transform.eulerAngles = new Vector3(0,0,0);
		}
	}
	
	IEnumerator Wait2Sec() {
		yield return new WaitForSeconds(2);
		gameObject.transform.position = m_normalPosition;
		// A rotation of 180 shows the unpressed face again.
		gameObject.transform.eulerAngles = new Vector3(0,0,180);
	}
}
