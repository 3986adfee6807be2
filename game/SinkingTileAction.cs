using UnityEngine;
 //Creating Sinking Tile As Obstacle
/*STATE MACHINE::: 
 * 
 * Each Sinking tile has a game object holder on scene which contian animation object script attached to it 
 * 
 * onPlayerMoved()
 * {
 * 	if(player.position==sink.position)
 * 			KillPlayerBySinkTile()}
 * 
 * KillPlayerBySinkTile()
 * {
 * 	holder.getComponenetScript().stratTextureAnimation(animation texture array);
 * } 
 *
 */

public class SinkingTileAction : AnimationInMono {
	private GameObject mPlayerObject; // Refrence of Player Object
	public GameObject _animationHolder;//refrene of animation Holder
	public Texture[] _animTexture;
	private GameObject anim;
	void Start () {
        mPlayerObject = GameObject.Find("Mumma");
        // Registers with the manager so it is included in its list of sinking tiles.
        GameObject.Find("ObstcleManager").GetComponent<SinkingTileManager>()._SinkList.Add(gameObject) ;
	}
	
	public void  PlayerISMoved(){
		//if player is not present as he is new instantiated
		//assing reference of newly instantiated player
		if (mPlayerObject == null) {
			// The player reference is looked up again, because the player object may be recreated.
			mPlayerObject = GameObject.FindGameObjectWithTag ("Mumma");
		}


		if(mPlayerObject != null)
		{
			//if player is on top of sinking tile kill player using this sinking tile
				if(mPlayerObject.transform.position.x == transform.position.x){
				if(mPlayerObject.transform.position.y == transform.position.y){
						// The sink animation starts before the player is killed, matching the bomb
						// tile's order.
						KillMummaBySinkingTile();
					GameObject.Find("LevelManager").GetComponent<PlayerManager>().PlayerKilledBySinkingTile();
						}
				}
		}
	}
	
	void KillMummaBySinkingTile(){
            if (GameObject.Find("GamePlaySound").GetComponent<GamePlaySound>()._isSound)
            {
                gameObject.GetComponent<AudioSource>().Play();
            }
            // The holder is reused if it still exists. The finish callback clears it, so the next
            // sink creates a fresh one.
            if (anim == null)
            {
                anim = Instantiate(_animationHolder) as GameObject;
            }
			anim.GetComponent<TextureAnimation> ().StartTextureAnimation (gameObject,
		                                                           _animTexture, this, 1);
	}
	public override void FinishAnimationCallback()
	{
		// Only the holder is destroyed. The sinking tile itself stays in the scene.
		Destroy (anim);
		anim = null;
	}
}
