/*
 * Links two tiles found by the tags InterpoleTile1 and InterpoleTile2 and, after each player move,
 * gives the first tile's action the first chance to react; the second reacts only when the first
 * reports false.
 */
using UnityEngine;

public class InterPoleTileManager : MonoBehaviour {

	GameObject mInterpoleTile1;
	GameObject mInterPoleTile2;
	
	public void InitialiseInterPoleTiles ()
	{
		mInterpoleTile1=GameObject.FindGameObjectWithTag("InterpoleTile1");
		mInterPoleTile2=GameObject.FindGameObjectWithTag("InterpoleTile2");
	}

	public void PlayerIsMoved ()
	{
		// Missing tiles are looked up again, so a move made before initialisation still finds
		// them; if either is still absent the move is ignored.
		if(mInterpoleTile1==null||mInterPoleTile2==null)
		{
			mInterpoleTile1=GameObject.FindGameObjectWithTag("InterpoleTile1");
		}
		
		mInterPoleTile2=GameObject.FindGameObjectWithTag("InterpoleTile2");

		if(mInterpoleTile1==null||mInterPoleTile2==null)
		{
			return;
		}		
		
		if(!mInterpoleTile1.GetComponent<InterPole1TileAction>().PlayerMoved())
		{
			mInterPoleTile2.GetComponent<InterPoleTile2Action>().PlayerMoved();
			
		}
	}
}
