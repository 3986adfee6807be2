/*
 * Routes player move events to the obstacle managers on the same object: a move's start goes to
 * the falling tiles, and its end runs bombs, throats, falling, inter-pole and sinking tiles in
 * turn.
 */
using UnityEngine;

public class ObstacleActionManager : MonoBehaviour {

	
	private GameObject mPlayerObject;
	
	public void SetPlayerObject (GameObject mumma)
	{
		mPlayerObject=mumma;
	}
	
	
	public void PlayerStartMove()
	{
		GetComponent<FallingTileManger>().PlayerStartedMove();
	}
	
	public void PlayerFinishMove()
	{
		 DoMoveFnishActionOnObstacle();
	}

	void DoMoveFnishActionOnObstacle ()
	{

		GetComponent<BomManager>().PlayerIsMoved();
		
		// Falls back to the object tagged Mumma if none was set.
		if(mPlayerObject==null)
		{
			mPlayerObject= GameObject.FindGameObjectWithTag("Mumma");
		}
		GetComponent<Throatmanager>().RotateThroat(mPlayerObject);
		GetComponent<FallingTileManger>().PlayerIsMoved();
		GetComponent<InterPoleTileManager>().PlayerIsMoved();
		GetComponent<SinkingTileManager>().PlayerIsMoved();	
			
		}	
}
