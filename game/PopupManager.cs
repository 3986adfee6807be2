using UnityEngine;

/// <summary>
/// Holds a level number and has no behaviour of its own.
/// </summary>
public class PopupManager : MonoBehaviour {
	public int _levelNo;
	// Use this for initialization
	void Start () {
	
	}
	 
}
