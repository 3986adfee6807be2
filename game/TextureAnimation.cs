using UnityEngine;

/// <summary>
/// Frame animation that swaps textures every 0.2 s on a GUITexture or renderer, loops a given
/// number of times, then optionally calls back.
/// </summary>
public class TextureAnimation : AnimationInMono

{

    AnimationInMono _base = null;

    Texture[] _animationTexture; //animation frames or textures

    GameObject _targetGameObjet; //animating object

    public bool _isAnimation; //setting switch

    float _lifeTime;

    float _changetime;

    int index;

    int count;

    private int passCount;



    // Use this for initialization

    void Start()

    {
        //manage speed of frames
        _changetime = 0.2f; //reset timer values
        index = 0; //reset indexing of pointer
    }



    //if settup then start animation

    void Update()

    {

        if ( _isAnimation )

        {

            _lifeTime += Time.deltaTime; //counting time and linearly circling the animation array firing

            if ( _lifeTime >= _changetime )
            {
                _lifeTime = 0.0f; //reset

                index++; //counting

                // Frame 0 is never shown by the timer, because index is incremented before use.
                // The caller's object is expected to already show it.
                if ( index < _animationTexture.Length ) //set frames to display 1 by 1
                {
                    // Once the target is destroyed, the timer keeps running but nothing is drawn,
                    // and no finish is reported.
                    if ( !_targetGameObjet )
                    {
                        return;
                    }
                    //filter to set the unity object 2D or 3D
                    if ( _targetGameObjet.guiTexture )
                    {
                        _targetGameObjet.guiTexture.texture = _animationTexture[ index ];
                    }
                    else
                    {
                        _targetGameObjet.renderer.material.mainTexture = _animationTexture[ index ];
                    }
                }

                else //if reached to end call for stop

                {
                    passCount++;

                    // repeteLoop is the total number of passes. Values of 1 or less stop after the
                    // first pass.
                    if ( count > passCount )
                    {
                        index = 0;
                        _lifeTime = 0.0f;
                    }
                    else
                    {

                        // Also serves as an external stop, since it resets all counters.
                        FinishAnimation();
                    }
                }

            }

        }

    }



    //called by other class to initiat aniamtion and to call back that has completed

    public void StartTextureAnimation ( GameObject go , Texture[] anim , AnimationInMono baseClass , int repeteLoop )

    {
        //init required things
        _base = baseClass;

        _targetGameObjet = go;

        _animationTexture = anim;

        // A restart while running continues from the current index and pass count.
        _isAnimation = true;
        
        count = repeteLoop;
    }

    //called by other class to initiat aniamtion and to call back that has not required callback
    
    public void StartTextureAnimationWthoughtCakkBack ( GameObject go , Texture[] anim , int repeteLoop )
    
    {
        //init required things
        
        _targetGameObjet = go;
        
        // _base is kept from any earlier call, so a stale callback can still fire.
        _animationTexture = anim;
        
        _isAnimation = true;
        
        count = repeteLoop;
    }

    //finish the animation and call for tell to another class about completion//call back

    public void FinishAnimation() //called at finish or to stop

    {
        
        _isAnimation = false; //stop animation

        _lifeTime = 0; //reset main no
        
        _changetime = 0.2f; //reset back timer values
        count = 0;
        passCount = 0;

        index = 0; //reset incices
        
        //tell to manager that
        //call backing for let know about
        
        if ( _base != null )
        {
            _base.FinishAnimationCallback();
        }
        
        // The reference is cleared so the callback fires at most once per start.
        _base = null;
    }

}
