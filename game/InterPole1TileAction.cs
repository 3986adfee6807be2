/*
 * Teleports the player from this tile to the tile tagged InterpoleTile2. PlayerMoved finds the
 * partner tile and the player on first use. On an exact x,y match it locks the player's movement
 * and turns off its collider. It then runs a sequence on a temporary object: first this tile
 * rotates, then stopAllActions runs. stopAllActions removes the temporary object, moves the player
 * to the partner and slides the camera. Last, it gives back movement and the collider. The return
 * value tells whether the player was on this tile.
 */
using UnityEngine;

public class InterPole1TileAction : MonoBehaviour {
	private GameObject mPlayerObject;
	private GameObject mInterPole2;
	private GameObject mAnimationObj;
	// Use this for initialization
	void Start () {
	
	}
	public bool PlayerMoved(){
		if(mInterPole2 == null){
			mInterPole2 = GameObject.FindGameObjectWithTag("InterpoleTile2");
		}
		if(mPlayerObject == null){
			mPlayerObject = GameObject.FindGameObjectWithTag("Mumma");
		}
		if(IsPlayerAtInterPloeTile()){
			MovePlayerToNextInterPoleTile();
			// True even when the partner is missing and no teleport happens.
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
		
		if(mPlayerObject != null && mInterPole2 != null){
            if (GameObject.Find("GamePlaySound").GetComponent<GamePlaySound>()._isSound)
            {
                gameObject.GetComponent<AudioSource>().Play();
            }
            mPlayerObject.GetComponent<MummaMovementControler>().MakePlayerUnMoveable();
            // The collider stays off until stopAllActions, so the player triggers nothing while
            // spinning.
            mPlayerObject.renderer.collider.enabled = false;
			RotateTile();
		}
	}
	void stopAllActions(){
		if (mAnimationObj != null) {
			Destroy(mAnimationObj);
			mAnimationObj = null;
		}
		// z is kept so the player stays on its own depth layer.
		mPlayerObject.transform.position = new Vector3 (mInterPole2.transform.position.x, mInterPole2.transform.position.y, mPlayerObject.transform.position.z);
		// The camera moves by the x distance between the tiles, for example a partner at x=7 and
		// this tile at x=2 slide it 5.
		Camera.main.GetComponent<CameraMovement>().SlideCameraInX(mInterPole2.transform.position.x - transform.position.x);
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
		// The sequence order makes stopAllActions run only after the rotation ends.
		lSequenceAction.actionWithActions(new CAction[]{
			lRotateByAngle,lCallStopAllActions
		});
		lSequenceAction.runAction();
	}
}
