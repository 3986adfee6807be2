using UnityEngine;
using System.Collections;

public class SinkingTileManager : MonoBehaviour {



	
	/// <summary>
	/// Only clears; nothing in this class fills _SinkList.
	/// </summary>
	public void InitialiseAllBom ()
	{
		_SinkList.Clear();		
	}
	
	/// <summary>
	/// Public so other scripts can add sinking tiles.
	/// </summary>
	public ArrayList _SinkList=new ArrayList();
	public void PlayerIsMoved ()
	{
		if(_SinkList!=null)
		{
			foreach (GameObject bomObject in _SinkList)
			{
				if(bomObject!=null)
				{
					bomObject.GetComponent<SinkingTileAction>().PlayerISMoved();
				}
			}
		}
	}
	

	public void ClearAllSinkingTile()
	{
		_SinkList.Clear();
	}
	
}
