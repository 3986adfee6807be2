/*
 * Tracks the objects tagged FallingTile and relays two player events to their FallingTileAction:
 * the start of a move, sent through ObstacleActionManager.PlayerStartMove, and its end, sent after
 * the move finishes.
 */
using UnityEngine;
using System.Collections;

public class FallingTileManger : MonoBehaviour {



	public void InitialiseFallingTiles ()
	{
		// The list is rebuilt from the scene on each call, so tiles added later are missed until
		// the next call.
		m_fallingTiles.Clear();
		m_fallingTiles=new ArrayList(GameObject.FindGameObjectsWithTag("FallingTile"));
	}

	ArrayList m_fallingTiles=new ArrayList();
	
	public void PlayerIsMoved ()
	{
		if(m_fallingTiles!=null)
		{
			foreach (GameObject fallingTile in m_fallingTiles)
			{
				if(fallingTile!=null)
				{
					fallingTile.GetComponent<FallingTileAction>().PlayerMoved();
				}
			}
		}
		
	}

	public void PlayerStartedMove ()
	{
		if(m_fallingTiles!=null)
		{
			foreach (GameObject fallingTile in m_fallingTiles)
			{
				if(fallingTile!=null)
				{
					fallingTile.GetComponent<FallingTileAction>().DestroyTileAfterPlayerMove();
				}
			}
		}
	}	
	
	
}
