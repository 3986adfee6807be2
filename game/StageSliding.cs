using UnityEngine;

/// <summary>
/// Moves the object horizontally with the mouse once the button has been held for mf_timer seconds.
/// </summary>
public class StageSliding : MonoBehaviour
{
    public float _speed;
    bool mb_IsMouseMove;
    public float mf_timer;
    public float mf_Lifetime;


    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        if ( Input.GetMouseButtonDown ( 0 ) )
        {
            mb_IsMouseMove = true;
        }

        if ( Input.GetMouseButtonUp ( 0 ) )
        {
            mb_IsMouseMove = false;
            mf_Lifetime = 0;
        }

        if ( mb_IsMouseMove )
        {
            // mf_Lifetime resets on release, so the object follows the pointer only during a long hold.
            mf_Lifetime += Time.deltaTime;
        }

        if ( mf_Lifetime >= mf_timer )
        {
            // World x is scaled by 1/10, so the object moves a tenth as far as the pointer.
            transform.position = new Vector3 ( Camera.main.ScreenToWorldPoint ( Input.mousePosition ).x / 10.0f , transform.position.y , transform.position.z );
        }
    }

    void SlideWindow ()
    {

    }
}
