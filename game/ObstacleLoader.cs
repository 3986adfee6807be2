/*
 * Builds a level from grid cells. Each call to CreateObjectAtindex loads a prefab by code from
 * Resources, sizes it from TileManager's tile size, places it at the cell's centre with offsets by
 * kind, and records it in a shared list. As objects are made, it counts cakes and remembers the
 * player object. After the last cell, finishedLoadingAllObjects must be called to hand the cake
 * count on. CleanPrLevel destroys everything in the list before the next level.
 */
using UnityEngine;
using System.Collections.Generic;

public class ObstacleLoader: MonoBehaviour {
	
	/// <summary>
	/// Static, so every ObstacleLoader and any other code adds to and reads the same list. It holds
	/// each spawned object until CleanPrLevel.
	/// </summary>
	public static List< GameObject > _LevelObjects = new List< GameObject >();
	
	
	/// <summary>
	/// The object spawned by the most recent call. Shared by the code switch and the shrink step
	/// after it.
	/// </summary>
	private GameObject obs1;
	
	public GameObject _levelManager;
	/// <summary>
	/// Counts cakes across calls. It restarts only in finishedLoadingAllObjects when a player was
	/// spawned.
	/// </summary>
	private int miNumberOfcakes = 0;
	
	/// <summary>
	/// Set when a player is spawned. finishedLoadingAllObjects passes the cake total to it.
	/// </summary>
	private GameObject mPlayerGameObject;
	
	private float obsWidth;
	private float obsHeight;
	
	public TileManager m_TileManger;
	
	public GameObject _mumma;
	public GameObject _cake;
	
	public GameObject _grayGrass;
	public GameObject _orange1;
	public GameObject _bluegreen;
	
	public GameObject _sinkingTile;
	
	public GameObject _rotatingThron;
	public GameObject _rotatingRedThort; 
	public GameObject _bom;
	public GameObject _fallingTile;
	
	public GameObject _interPoleTile1;
	public GameObject _interPoleTile2;
	
	public GameObject _playAreaGround;
	
	// Use this for initialization
	void Start () {
		// Read in Start, after TileManager's Awake has set the square tile size. Both values are
		// equal.
		obsWidth = m_TileManger.obsWidth;
		obsHeight = m_TileManger.obsHight;
	}
	
	/// <summary>
	/// obtype picks the prefab; 8, 11 and any unlisted code spawn nothing. obs1 is cleared first,
	/// so such a code leaves it null.
	/// </summary>
	public void CreateObjectAtindex( int x , int y , int obtype )
	{
		obs1 = null;
		
		switch( obtype )
		{
			case 1:
				obs1 = Instantiate(Resources.Load( "Prefs/GameObject/mumma1")) as GameObject;
				// The player is one tile wide and two-thirds of a tile tall. Moving z from -0.5 to
				// -0.6 takes it off the plane of the tiles.
				obs1.transform.localScale = new Vector3(obsWidth, 2 * obsHeight/3, obs1.transform.localScale.z);
				obs1.transform.position = m_TileManger.GetPositionOfIndex( x , y );
				obs1.transform.position -= new Vector3(0.0f,0.0f,0.1f);
				_LevelObjects.Add( obs1 );
				break;
			
			case 6:
				obs1 = Instantiate(Resources.Load( "Prefs/GameObject/cake")) as GameObject;
				// A cake is 2.5/3 of a tile on each side. With a tile of 1.0 that is about 0.833,
				// or 0.733 after the shrink below. Its z becomes -0.55.
				obs1.transform.localScale = new Vector3(2.5f * obsWidth/3.0f, 2.5f * obsHeight/3.0f, obs1.transform.localScale.z);
				obs1.transform.position = m_TileManger.GetPositionOfIndex( x , y );
				obs1.transform.position -= new Vector3(0.0f,0.0f,0.05f);
				_LevelObjects.Add( obs1 );
				break;
			
			case 8:
				// These codes are accepted but spawn nothing, so the cell stays empty.
				break;
				
			case 11:
				break;
				
			case 12:
				obs1 = Instantiate(Resources.Load( "Prefs/GameObject/grayGrass1")) as GameObject;
				// Plain tiles (codes 12 to 15 and 25 to 27) fill a whole cell at the grid's z of
				// -0.5.
				obs1.transform.localScale = new Vector3(obsWidth, obsHeight, obs1.transform.localScale.z);
				obs1.transform.position = m_TileManger.GetPositionOfIndex( x , y ); 
				_LevelObjects.Add( obs1 );
				break;
			
			case 13:
				obs1 = Instantiate(Resources.Load( "Prefs/GameObject/orange1")) as GameObject;
				obs1.transform.localScale = new Vector3(obsWidth, obsHeight, obs1.transform.localScale.z);
				obs1.transform.position = m_TileManger.GetPositionOfIndex( x , y );
				_LevelObjects.Add( obs1 );
				break;
			
			case 14:
				obs1 = Instantiate(Resources.Load( "Prefs/GameObject/blueGreen")) as GameObject;
				obs1.transform.localScale = new Vector3(obsWidth, obsHeight, obs1.transform.localScale.z);
				obs1.transform.position = m_TileManger.GetPositionOfIndex( x , y );
				_LevelObjects.Add( obs1 );
				break;
				
			case 15:
				obs1 = Instantiate(Resources.Load( "Prefs/GameObject/SinkingTile")) as GameObject;
				obs1.transform.localScale = new Vector3( obsWidth, obsHeight, obs1.transform.localScale.z);
				obs1.transform.position = m_TileManger.GetPositionOfIndex( x , y );
				_LevelObjects.Add( obs1 );
				break;
			
			case 16:
				obs1 = Instantiate(Resources.Load( "Prefs/GameObject/rotatingThron")) as GameObject;
				// Thorns are 1.2 tiles wide and half a tile tall. Codes 16 to 19 use the same
				// prefab and differ only in the rotation added: 180, 0, 90 and -90 degrees.
				obs1.transform.localScale = new Vector3(1.2f * obsWidth, obsHeight/2, obs1.transform.localScale.z);
				obs1.transform.position = m_TileManger.GetPositionOfIndex( x , y );
				// Subtracting this vector adds half a tile to x and half a tile less 0.05 to y,
				// and lowers z by 0.1. For a tile of 1.0 at (0, 0, -0.5), the thorn lands at (0.5,
				// 0.45, -0.6).
				obs1.transform.position -= new Vector3(-obsWidth/2, -obsHeight/2 + 0.05f, 0.1f);
				// Adds to the prefab's own rotation, so the final angle depends on how the prefab
				// is saved.
				obs1.transform.eulerAngles += new Vector3(0,0,180);
				_LevelObjects.Add( obs1 );
				break;
			case 17:
				obs1 = Instantiate(Resources.Load( "Prefs/GameObject/rotatingThron")) as GameObject;
				obs1.transform.localScale = new Vector3(1.2f * obsWidth, obsHeight/2, obs1.transform.localScale.z);
				obs1.transform.position = m_TileManger.GetPositionOfIndex( x , y );
				// Codes 17 to 19 lower z by 0.1 both here and in the offset below. For a tile of
				// 1.0 at (0, 0, -0.5), they end at (0.5, 0.45, -0.7).
				obs1.transform.position -= new Vector3(0.0f,0.0f,0.1f);
				obs1.transform.eulerAngles += new Vector3(0,0,0);
				obs1.transform.position -= new Vector3(-obsWidth/2, -obsHeight/2 + 0.05f, 0.1f);
				_LevelObjects.Add( obs1 );
				break;
			case 18:
				obs1 = Instantiate(Resources.Load( "Prefs/GameObject/rotatingThron")) as GameObject;
				obs1.transform.localScale = new Vector3(1.2f * obsWidth, obsHeight/2, obs1.transform.localScale.z);
				obs1.transform.position = m_TileManger.GetPositionOfIndex( x , y );
				obs1.transform.position -= new Vector3(0.0f,0.0f,0.1f);
				obs1.transform.position -= new Vector3(-obsWidth/2, -obsHeight/2 + 0.05f, 0.1f);
				obs1.transform.eulerAngles += new Vector3(0,0,90);
				_LevelObjects.Add( obs1 );
				break;
			case 19:
				obs1 = Instantiate(Resources.Load( "Prefs/GameObject/rotatingThron")) as GameObject;
				obs1.transform.localScale = new Vector3(1.2f * obsWidth, obsHeight/2, obs1.transform.localScale.z);
				obs1.transform.position = m_TileManger.GetPositionOfIndex( x , y );
				obs1.transform.position -= new Vector3(0.0f,0.0f,0.1f);
				obs1.transform.position -= new Vector3(-obsWidth/2, -obsHeight/2 + 0.05f, 0.1f);
				obs1.transform.eulerAngles += new Vector3(0,0,-90);
				_LevelObjects.Add( obs1 );
				break;
				
			
			case 20:
				// Red thorns (codes 20 to 23) use the size and corner offset of code 16 with z
				// -0.6. They take the same four rotations in the same order.
				obs1 = Instantiate(Resources.Load( "Prefs/GameObject/rotatingRedThort")) as GameObject;
				obs1.transform.localScale = new Vector3(1.2f * obsWidth, obsHeight/2, obs1.transform.localScale.z);
				obs1.transform.position = m_TileManger.GetPositionOfIndex( x , y );
				obs1.transform.position -= new Vector3(-obsWidth/2, -obsHeight/2 + 0.05f, 0.1f);
				obs1.transform.eulerAngles += new Vector3(0,0,180);
				_LevelObjects.Add( obs1 );
				break;
			case 21:
				obs1 = Instantiate(Resources.Load( "Prefs/GameObject/rotatingRedThort")) as GameObject;
				obs1.transform.localScale = new Vector3(1.2f * obsWidth, obsHeight/2, obs1.transform.localScale.z);
				obs1.transform.position = m_TileManger.GetPositionOfIndex( x , y );
				obs1.transform.position -= new Vector3(-obsWidth/2, -obsHeight/2 + 0.05f, 0.1f);
				obs1.transform.eulerAngles += new Vector3(0,0,0);
				_LevelObjects.Add( obs1 );
				break;
			case 22:
				obs1 = Instantiate(Resources.Load( "Prefs/GameObject/rotatingRedThort")) as GameObject;
				obs1.transform.localScale = new Vector3(1.2f * obsWidth, obsHeight/2, obs1.transform.localScale.z);
				obs1.transform.position = m_TileManger.GetPositionOfIndex( x , y );
				obs1.transform.position -= new Vector3(-obsWidth/2, -obsHeight/2 + 0.05f, 0.1f);
				obs1.transform.eulerAngles += new Vector3(0,0,90);
				_LevelObjects.Add( obs1 );
				break;
			case 23:
				obs1 = Instantiate(Resources.Load( "Prefs/GameObject/rotatingRedThort")) as GameObject;
				obs1.transform.localScale = new Vector3(1.2f * obsWidth, obsHeight/2, obs1.transform.localScale.z);
				obs1.transform.position = m_TileManger.GetPositionOfIndex( x , y );
				obs1.transform.position -= new Vector3(-obsWidth/2, -obsHeight/2 + 0.05f, 0.1f);
				obs1.transform.eulerAngles += new Vector3(0,0,-90);
				_LevelObjects.Add( obs1 );
				break;
				
			case 24:
				obs1 = Instantiate(Resources.Load( "Prefs/GameObject/Bomb1")) as GameObject;
				// The bomb is 1.2 tiles wide and one tile tall, turned 180 degrees on top of the
				// prefab's rotation. Its z moves from -0.5 to -0.58.
				obs1.transform.localScale = new Vector3(1.2f * obsWidth, obsHeight, obs1.transform.localScale.z);
				obs1.transform.position = m_TileManger.GetPositionOfIndex( x , y );
				obs1.transform.eulerAngles += new Vector3(0,0,180);
				_LevelObjects.Add( obs1 );
				obs1.transform.position += new Vector3(0,0,-0.08f);
				break;
			 
			case 25:
				obs1 = Instantiate(Resources.Load( "Prefs/GameObject/FallingTile")) as GameObject;
				obs1.transform.localScale = new Vector3(obsWidth, obsHeight, obs1.transform.localScale.z);
				obs1.transform.position = m_TileManger.GetPositionOfIndex( x , y );
				_LevelObjects.Add( obs1 );
				break;
			
			case 26:
				obs1 = Instantiate(Resources.Load( "Prefs/GameObject/interpoleTile1")) as GameObject;
				obs1.transform.localScale = new Vector3(obsWidth, obsHeight, obs1.transform.localScale.z);
				obs1.transform.position = m_TileManger.GetPositionOfIndex( x , y );
				_LevelObjects.Add( obs1 );
				break;
			
			case 27:
				obs1 = Instantiate(Resources.Load( "Prefs/GameObject/interpoleTile2")) as GameObject;
				obs1.transform.localScale = new Vector3(obsWidth, obsHeight, obs1.transform.localScale.z);
				obs1.transform.position = m_TileManger.GetPositionOfIndex( x , y );
				_LevelObjects.Add( obs1 );
				break;
			
			default:
				break;
		
		}
		
		// The player reference changes only when code 1 spawns. Cakes are counted by code alone.
		if( obs1 != null && obtype == 1 )
		{
			mPlayerGameObject = obs1;
		}
		else if( obtype == 6 )
		{
			
			miNumberOfcakes++;
			
		}
		
		// Every spawned object shrinks by 10% of a tile, e.g. tile 1.0 and scale 1.0 give 0.9,
		// leaving a gap between neighbours.
		if( obs1 != null)
		{
			obs1.transform.localScale -= new Vector3( obsWidth * 0.1f, obsHeight * 0.1f, 0.0f);	
		}
		
	}
	
	public void finishedLoadingAllObjects() {
		// Gives the cake count gathered by CreateObjectAtindex to the player's movement
		// controller, then restarts the count for the next level. With no player spawned, neither
		// happens.
		if( mPlayerGameObject != null ) {
			mPlayerGameObject.GetComponent<MummaMovementControler>().setNumberOfCakes(  miNumberOfcakes );
			miNumberOfcakes = 0;
		}
		_levelManager.GetComponent < PlayerManager > ()._totalNofCake = miNumberOfcakes;
		
	}
	public void CleanPrLevel()
	{
		// Destroy takes effect at the end of the frame, so the destroyed objects still exist for
		// the rest of this frame.
		foreach( GameObject obj in _LevelObjects )
		{
			Destroy(obj);
		}
		// Emptying the list stops a later clean from trying to destroy the same objects again.
		_LevelObjects.Clear();
		
	}
}
