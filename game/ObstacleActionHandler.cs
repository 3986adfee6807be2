/*
 * Gathers objects tagged SinkingTile, BlueGreenTile, OrangeTile and FallingTile into four lists,
 * rebuilt from the scene each time it is initialised.
 */
using UnityEngine;
using System.Collections;

public class ObstacleActionHandler : MonoBehaviour {



	void Start()
	{
		mSinkingTileObjectArrayList=new ArrayList();
		mBlueGreenObjectArrayList=new ArrayList();
		mOrangeObjectArrayList=new ArrayList();
		mFallingTileObjectArrayList=new ArrayList();
	}

	private ArrayList mSinkingTileObjectArrayList;
	private ArrayList mBlueGreenObjectArrayList;
	private ArrayList mOrangeObjectArrayList;
	private ArrayList mFallingTileObjectArrayList;	
	
	/// <summary>
	/// Needs Start to have run first: before that the lists are null and Clear throws
	/// NullReferenceException. Each list is then replaced by a fresh search.
	/// </summary>
	public void InitialiseObstacleActionHandler ()
	{
		
		mSinkingTileObjectArrayList.Clear();
		mBlueGreenObjectArrayList.Clear();
		mOrangeObjectArrayList.Clear();
		mFallingTileObjectArrayList.Clear();
		
		mSinkingTileObjectArrayList=new ArrayList(GameObject.FindGameObjectsWithTag("SinkingTile"));
		mBlueGreenObjectArrayList=new ArrayList(GameObject.FindGameObjectsWithTag("BlueGreenTile"));
		mOrangeObjectArrayList=new ArrayList(GameObject.FindGameObjectsWithTag("OrangeTile"));
		mFallingTileObjectArrayList=new ArrayList(GameObject.FindGameObjectsWithTag("FallingTile"));
		
	}


	public void PlayerMoveFinishAction ()
	{
	}



}
