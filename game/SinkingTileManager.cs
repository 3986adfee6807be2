/*
 * Relays each finished player move to the SinkingTileAction of every non-null entry in the public
 * _SinkList; nothing here adds entries, and both initialise and clear only empty it.
 */
using UnityEngine;
using System.Collections;

public class SinkingTileManager : MonoBehaviour {



	
	public void InitialiseAllSinkingTiles ()
	{
		_SinkList.Clear();		
	}
	
	public ArrayList _SinkList=new ArrayList();
	public void PlayerIsMoved ()
	{
		if(_SinkList!=null)
		{
			foreach (GameObject sinkingTile in _SinkList)
			{
				if(sinkingTile!=null)
				{
					sinkingTile.GetComponent<SinkingTileAction>().PlayerISMoved();
				}
			}
		}
	}
	

	public void ClearAllSinkingTile()
	{
		_SinkList.Clear();
	}
	
}
