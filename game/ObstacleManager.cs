/*
 * Stores a player reference given through SetPlayerObject and returns it from GetMumma; it is null
 * until set.
 */
using UnityEngine;

public class ObstacleManager : MonoBehaviour {
	
	
	GameObject mPlayerMumma;
	
	public void SetPlayerObject (GameObject mumma)
	{
		mPlayerMumma=mumma;
	}
	
	public GameObject GetMumma ()
	{
		return mPlayerMumma;
	}
	

	#region Collision_Detection
	void OnCollisionEnter(Collision c1) 
	{
	}
	#endregion
}
