/*
 * Mirrors the first interpole tile with the tags swapped: it sends the player back to the tile
 * tagged InterpoleTile1. PlayerMoved finds the partner and the player on first use. On an exact
 * x,y match it locks movement, turns off the player's collider and rotates this tile. When the
 * rotation ends, a sequence calls stopAllActions, which removes the temporary object and puts the
 * player on the partner's x,y. That call keeps z, slides the camera by the x gap and gives back
 * movement and the collider.
 */
using UnityEngine;

//Used for triggered etween Interstid.


public class InterPoleTile2Action : MonoBehaviour {
	private GameObject mPlayerObject;
	private GameObject mInterPole1;
	private GameObject mAnimationObj;
	// Use this for initialization
	void Start () {
	
	}
	public bool PlayerMoved(){
		if(mInterPole1 == null){
			mInterPole1 = GameObject.FindGameObjectWithTag("InterpoleTile1");
		}
		if(mPlayerObject == null){
			mPlayerObject = GameObject.FindGameObjectWithTag("Mumma");
		}
		if(IsPlayerAtInterPloeTile()){
			MovePlayerToNextInterPoleTile();
			// Returns true whenever the player stands here, whether or not the partner tile was
			// found.
			return true;
		} return false;
	}
	
	private bool IsPlayerAtInterPloeTile(){
		if(mPlayerObject.transform.position.x == transform.position.x){
			if(mPlayerObject.transform.position.y == transform.position.y){
				return true;
			}
		}
		return false;
	}
	
	private void MovePlayerToNextInterPoleTile(){
		
		if(mPlayerObject != null && mInterPole1 != null){
            if (GameObject.Find("GamePlaySound").GetComponent<GamePlaySound>()._isSound)
            {
                gameObject.GetComponent<AudioSource>().Play();
            }
            mPlayerObject.GetComponent<MummaMovementControler>().MakePlayerUnMoveable();
            // The player's collider is off from here until stopAllActions turns it back on.
            mPlayerObject.renderer.collider.enabled = false;
			RotateTile();
		}
	}
	void stopAllActions(){
		if (mAnimationObj != null) {
			Destroy(mAnimationObj);
			mAnimationObj = null;
		}
		mPlayerObject.transform.position = new Vector3 (mInterPole1.transform.position.x, mInterPole1.transform.position.y, mPlayerObject.transform.position.z);
		// The slide is negative when the partner lies to the left, for example -5 going from x=7
		// to x=2.
		Camera.main.GetComponent<CameraMovement> ().SlideCameraInX (mInterPole1.transform.position.x - transform.position.x);
        mPlayerObject.GetComponent<MummaMovementControler>().MakePlayerMoveable();
        mPlayerObject.renderer.collider.enabled = true;
	}
	public void RotateTile(){
		mAnimationObj = new GameObject();
		mAnimationObj.name = "animation object";
		CRotateTo lRotateByAngle = mAnimationObj.AddComponent<CRotateTo>();
		lRotateByAngle.actionWith(gameObject,new Vector3(0,0,1260),0.5f);
		CCallFunc lCallStopAllActions = mAnimationObj.AddComponent<CCallFunc>();
		 
		lCallStopAllActions.actionWithCallBack(new CCallFunc.CallBack(stopAllActions));
		CSequence lSequenceAction = mAnimationObj.AddComponent<CSequence>();
		// The rotation runs first; the callback fires only after it.
		lSequenceAction.actionWithActions(new CAction[]{
			lRotateByAngle,lCallStopAllActions
		});
		lSequenceAction.runAction();
	}
}
