/*
 * Flips the object's GUI texture through the _animation frames every 0.25 seconds. The animation
 * stops once the end of the array has been reached three times.
 */
using UnityEngine;

public class HighScoreAnimation : MonoBehaviour
{
    public Texture[] _animation;
    int index;
    int count;
    bool bAnimation;
    float _lifetime;
    float _changeTime;

    // Use this for initialization
    void Start()
    {
        bAnimation = true;
        _changeTime = 0.25f;
    }

    // Update is called once per frame
    void Update()
    {
        if ( bAnimation )
        {
            _lifetime += Time.deltaTime;
            
            if ( _lifetime >= _changeTime )
            {
                _lifetime = 0.0f;
                // The index is advanced before drawing, so the first change shows frame 1. After a
                // restart at 0, the next tick also shows frame 1.
                index++;
                
                if ( index < _animation.Length )
                {
                    gameObject.guiTexture.texture = _animation [ index ];
                }
                else
                {
                    // count becomes 1 and 2 on the first two passes, which restart. On the third
                    // pass it reaches 3 and the animation stops, leaving the last frame shown.
                    count++;
                    if ( count < 3 )
                    {
                        index = 0;
                        _lifetime = 0.0f;
                    }
                    else
                    {
                        bAnimation = false;
                    }
               }
            }
        }
    }
}
