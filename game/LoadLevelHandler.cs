using UnityEngine;
using System.Collections.Generic;
using System;

public class LoadLevelHandler : MonoBehaviour
{

	public Texture[] _bgTexture;
	public GameObject mNextbg;//for extending level bg

	public GameObject _obstclemanager;
	private GameObject mObjstacleLoaderObj;
	public int miNoOfCake=0;
	public GameObject _BonousLevel;


	public LoadLevelHandler()
	{


	}

	void ExtendGround()
	{
		GameObject bg = GameObject.Find("BackGround");
		// The background is widened at most once per load; NormalGround removes the copy so the
		// next load can widen again.
		if(mNextbg == null)//if not already extended
		{
			mNextbg = Instantiate(bg) as GameObject;//create a bg we can put walls on which is staying put when we move
			mNextbg.transform.localScale = new Vector3(bg.transform.localScale.x, bg.transform.localScale.y, bg.transform.localScale.z);
			// The copy is placed one background width to the right. The 2.01 divisor moves it
			// slightly left, so the two pieces overlap a little.
			mNextbg.transform.position = new Vector3((bg.transform.lossyScale.x/2.01f) + (mNextbg.transform.lossyScale.x/2), bg.transform.position.y+0, bg.transform.position.z);//move the movingbg to end of the extended floor
			SetExtendedBg(mNextbg);
		}
	}
	
	void NormalGround()
	{
		if (mNextbg != null)
		{
			Destroy(mNextbg);
			mNextbg = null;
		}
	}

	/**
	 * Create the Level Based on the Index
	 */
	public void LoadLevelObstacle(int levelno)
	{
		// Levels whose number mod 20 is 10 (10, 30, 50, 70) turn on the bonus object.
		if(levelno%20==10)
		{
			_BonousLevel.SetActive(true);
		}
		else
		{
			_BonousLevel.SetActive(false);
		}
		// The old level is cleared before the new one is built, which also resets miNoOfCake to 0
		// before counting starts.
		DistroyAllLevelObjects();//delete all object in game
		GameObject.Find("GamePlay").GetComponent<GamePlayManager>().InitialiseScreenText();
		GameObject.Find("GamePlay").GetComponent<GamePlayManager>().RestartTimer();//for ima=plimenting time
		SetBg();
		//Load Level
		List<ObjectData> _itemDatalist =  
		(this.gameObject.GetComponent("LeveldataReader") as LeveldataReader).GetObstacleData(levelno);
		mObjstacleLoaderObj = new GameObject();

		foreach(ObjectData ObstaleITemData in _itemDatalist )
		{
			(_obstclemanager.GetComponent("ObstacleLoader") as ObstacleLoader).CreateObjectAtindex(ObstaleITemData.indexX,ObstaleITemData.indexY,ObstaleITemData.ObjectType);
			//need to exteend cave wall on right if game object is beyound limit
			if(ObstaleITemData.indexY>=6)
			{
				ExtendGround();
			}
			// Objects of type 6 are counted into cakeNo for GamePlayManager.
			if(ObstaleITemData.ObjectType==6)
			{
				miNoOfCake++;
			}
		}
		GameObject.Find("GamePlay").GetComponent<GamePlayManager>().cakeNo=miNoOfCake;
		(_obstclemanager.GetComponent("ObstacleLoader") as ObstacleLoader).finishedLoadingAllObjects();
		// These managers are initialised only after every object is created, so they see the full
		// level.
		GameObject.Find("ObstcleManager").GetComponent<Throatmanager>().InitialiseThroatManager();
		GameObject.Find("ObstcleManager").GetComponent<BomManager>().InitialiseAllBom();
		GameObject.Find("ObstcleManager").GetComponent<FallingTileManger>().InitialiseFallingTiles();
		GameObject.Find("ObstcleManager").GetComponent<InterPoleTileManager>().InitialiseInterPoleTiles();
		GameObject.Find("ObstcleManager").GetComponent<SinkingTileManager>().ClearAllSinkingTile();


	}

	//to restart game
	public void DistroyAllLevelObjects()
	{
		this.miNoOfCake=0;
		if(mObjstacleLoaderObj != null)
		{
			//Remove Level
			(_obstclemanager.GetComponent("ObstacleLoader") as ObstacleLoader).CleanPrLevel();
			Destroy(mObjstacleLoaderObj);
			mObjstacleLoaderObj = null;
		}
		NormalGround();//intialial bg
		// The camera goes back to its starting position, because it may have moved along a widened
		// level.
		Camera.main.transform.position = new Vector3(0,0, -10);//restart camera
		//Destroy all objects in action holder;
		GameObject[] actionHolders = GameObject.FindGameObjectsWithTag("ActionHolder");
		if(actionHolders.Length > 0)
		{
			foreach(GameObject gameObj in actionHolders)
			{
				Destroy(gameObj);
			}
		}
		
		
	}

	void SetBg()
	{
		GameObject bg = GameObject.Find("BackGround");
		bg.renderer.material.mainTexture=_bgTexture[0];
	}
	void SetExtendedBg(GameObject bg)
	{
		bg.renderer.material.mainTexture = _bgTexture[1];
	}
}
