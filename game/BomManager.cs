/*
 * Keeps the list of bomb objects found by tag at level set-up and passes each end-of-move or
 * blast-all request to the BomBlast component of every bomb still alive.
 */
using UnityEngine;
using System.Collections;

public class BomManager : MonoBehaviour {

	ArrayList m_BomList=new ArrayList();
	

	public void InitialiseAllBom ()
	{
		m_BomList.Clear();
		m_BomList=new ArrayList(GameObject.FindGameObjectsWithTag("Bomb"));
	}
	
	public void PlayerIsMoved ()
	{
		if(m_BomList!=null)
		{
			foreach (GameObject bomObject in m_BomList)
			{
				if(bomObject!=null)
				{
					bomObject.GetComponent<BomBlast>().PlayerMoved();
				}
			}
		}
	}


	public void BlastAllBom ()
	{
		 foreach (GameObject bomObject in m_BomList)
		{
			// Unity's bool test is false for destroyed bombs, so they are skipped.
			if(bomObject)
			{
				bomObject.GetComponent<BomBlast>().DoBomBlast();
			}
		}
	
	}
	


}
