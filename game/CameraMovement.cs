using UnityEngine;

/// <summary>
/// Slides the camera along x toward a target clamped to 0..12, and draws a full-screen border
/// texture every GUI pass.
/// </summary>
public class CameraMovement : MonoBehaviour
{
    public Texture _BgBorder;
    public float m_fSlideDistancex = 0;
    public bool m_bIsSliding = false;

    float m_fCameraSlidingSpeed = 5; //for push from camera

    void Start()
    {
        m_fCameraSlidingSpeed = 5.0f;
        m_fSlideDistancex = 0.0f;
        m_bIsSliding = false;
    }
	// Update is called once per frame
	void Update ()
    {
	    //apply smoothing for sliding at one end
        if ( m_bIsSliding )
        {
            // Exact equality works here because MoveTowards lands exactly on the target. The
            // target is reset after arrival.
            if ( transform.position.x == m_fSlideDistancex )
            {
                m_bIsSliding = false;
                m_fSlideDistancex = 0.0f;
                return;
            }
            transform.position = new Vector3(Mathf.MoveTowards( transform.position.x , m_fSlideDistancex , m_fCameraSlidingSpeed * Time.deltaTime ), 
                                             transform.position.y, 
                                             transform.position.z); 
        }
	}

    //a needed function to slide camera view with its position to get view of any sides
    public void SlideCameraInX( float x )
    {
        // Clamps the target to 0..12. For example, at x = 10 a slide of 5 gives 15, which becomes
        // 12.
        if ( transform.position.x + x >= 0.0f )
        {
            m_fSlideDistancex = transform.position.x + x;
        }
        else
        {
            m_fSlideDistancex = 0.0f;
        }

        if ( transform.position.x + x > 12.0f )
        {
            m_fSlideDistancex = 12.0f;
        }
        m_bIsSliding = true;
    }
    
    void OnGUI()
    {
        GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), _BgBorder);
    }
}
