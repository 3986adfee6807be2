using UnityEngine;

/// <summary>
/// Scrolls a cloud left and wraps it around.
/// </summary>
public class CloudMovement : MonoBehaviour {
	public float mf_speedOfCloud;
	// Use this for initialization
	void Start () {
		mf_speedOfCloud = 0.2f;
	}
	
	// Update is called once per frame
	void Update () {
		// At speed 0.2 per second, a full 1.3 wrap takes about 6.5 seconds.
		transform.position -= new Vector3(mf_speedOfCloud * Time.deltaTime,0,0);
		if(transform.position.x <= -0.1f)
		{
			// Once x reaches -0.1 it jumps right by 1.3, to about 1.2, just off the right edge in
			// viewport units.
			transform.position += new Vector3(1.3f,0,0);
		}
	}
}
