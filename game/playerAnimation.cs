/*
 * Plays frame-by-frame move, think and death animations on the player, choosing the frame set by
 * _catType, a player type from 0 to 5. Each animation runs through a TextureAnimation on a holder
 * object instantiated from _actionHolder when first needed, and FinishAnimationCallback destroys
 * that holder and clears the busy flag when the animation ends. While one animation runs, move and
 * think requests are dropped, but death always starts. Start only shows the first movement frame
 * for the persisted type.
 */
using UnityEngine;

public class playerAnimation : AnimationInMono
{
	/// <summary>
	/// Selects the frame set in every switch below; values outside 0 to 5 match no case, so nothing
	/// is played.
	/// </summary>
	public int _catType;
	// normal
	public Texture[] _movementAnimation;
	public Texture[] _normalThink;
    public Texture[] _fatThink;
    public Texture[] _blackThink;
    public Texture[] _pirateThink;
    public Texture[] _ninjaThink;
    public Texture[] _roboThink;
	
    //fat
    public Texture[] _movementAnimationFat;
    public Texture[] _movementAnimationBlack;
    public Texture[] _movementAnimationPirate;
    public Texture[] _movementAnimationNonja;
    public Texture[] _movementAnimationRobo;
    
	public Texture[] _dieAnimationNormal;
    public Texture[] _dieAnimationFatCat;
    public Texture[] _dieAnimationBlackCat;
    public Texture[] _dieAnimationPirateCat;
    public Texture[] _dieAnimationNinjaCat;
    public Texture[] _dieAnimationRoboCat;
    
    private GameObject m_actionHolderObject;

	/// <summary>
	/// Prefab cloned for each animation; it must carry a TextureAnimation component.
	/// </summary>
	public GameObject _actionHolder;
	
	
	private TextureAnimation m_animator;
    private bool m_isAnyAnimation = false;
	
	
	#region MonoBehaviour Functions
	
	// Use this for initialization
	void Start () 
    {
		// Reads the type stored by PlayerManager's power-ups; CatDieAnimation resets it to 0, so
		// the next start shows the default frames.
		_catType = DataHandler.GetPlayerType();
		switch(_catType)
		{
		case 0:
            gameObject.renderer.material.mainTexture = _movementAnimation[0];
			break;
		case 1:
            gameObject.renderer.material.mainTexture = _movementAnimationFat[0];
			break;
		case 2:
            gameObject.renderer.material.mainTexture = _movementAnimationBlack[0];
            break;
		case 3:
            gameObject.renderer.material.mainTexture = _movementAnimationPirate[0];
            break;
		case 4:
            gameObject.renderer.material.mainTexture = _movementAnimationNonja[0];
            break;
		case 5:
            gameObject.renderer.material.mainTexture = _movementAnimationRobo[0];
            break;
		}
		
		
	}
	#region ThinkingAnimation
	private void NormalThink()
    {
		// This component is passed along with the frames; its FinishAnimationCallback override is
		// what frees the holder when an animation ends.
		m_animator.StartTextureAnimation(gameObject,_normalThink,this, 1);
	}

    private void FatThink()
    {
        m_animator.StartTextureAnimation(gameObject, _fatThink, this, 1);
    }

    private void BlackThink()
    {
        m_animator.StartTextureAnimation(gameObject, _blackThink, this, 1);
    }

    private void PirateThink()
    {
        m_animator.StartTextureAnimation(gameObject, _pirateThink, this, 1);
    }

    private void NinjaThink()
    {
        m_animator.StartTextureAnimation(gameObject, _ninjaThink, this, 1);
    }

    private void RoboThink()
    {
        m_animator.StartTextureAnimation(gameObject, _roboThink, this, 1);
    }

    #endregion

    #region MoveAnimation
	private void MoveAnimationNormal()
    {
		m_animator.StartTextureAnimation(gameObject,_movementAnimation,this, 1);
	}

    private void MoveAnimationFat()
    {
        m_animator.StartTextureAnimation(gameObject, _movementAnimationFat, this, 1);
    }

    private void MoveAnimationBlack()
    {
        m_animator.StartTextureAnimation(gameObject, _movementAnimationBlack, this, 1);
    }

    private void MoveAnimationPirate()
    {
        m_animator.StartTextureAnimation(gameObject, _movementAnimationPirate, this, 1);
    }

    private void MoveAnimationNinja()
    {
        m_animator.StartTextureAnimation(gameObject, _movementAnimationNonja, this, 1);
    }

    private void MoveAnimationRobo()
    {
        m_animator.StartTextureAnimation(gameObject, _movementAnimationRobo, this, 1);
    }
    #endregion

    #region  Death 
    private void NormalDieAnimation()
    {
        // Any animation already on the current animator is ended before the death frames start.
        m_animator.FinishAnimation();
        
        m_animator.StartTextureAnimation(gameObject, _dieAnimationNormal, this, 1);
    }

    private void FatCatDieAnimation()
    {
        m_animator.FinishAnimation();
       
        m_animator.StartTextureAnimation(gameObject, _dieAnimationFatCat, this, 1);
    }

    private void BlackCatDieAnimation()
    {
        m_animator.FinishAnimation();
        m_animator.StartTextureAnimation(gameObject, _dieAnimationBlackCat, this, 1);
    }

    private void PiratecatDieAnimation()
    {
        m_animator.FinishAnimation();
        m_animator.StartTextureAnimation(gameObject, _dieAnimationPirateCat, this, 1);
    }

    private void NinjaCatDieAnimation()
    {
        m_animator.FinishAnimation();
        m_animator.StartTextureAnimation(gameObject, _dieAnimationNinjaCat, this, 1);
    }

    private void RoboCatDieAnimation()
    {
        m_animator.FinishAnimation();
        m_animator.StartTextureAnimation(gameObject, _dieAnimationRoboCat, this, 1);
    }

    #endregion
	#endregion
	
	
	
	#region ActionFunction
	public void CatMoveAnimation()
    {
        // The holder is created lazily and reused until an animation finishes and destroys it.
        if (m_actionHolderObject == null)
        {
            m_actionHolderObject = Instantiate(_actionHolder) as GameObject;
            m_animator = m_actionHolderObject.GetComponent<TextureAnimation>();
        }
        // A running animation makes this call a no-op, so rapid calls do not restart the frames.
        if (m_isAnyAnimation) return;
			
        m_isAnyAnimation = true;
        switch (_catType)
        {
            case 0:
                MoveAnimationNormal();
                break;
            case 1:
                MoveAnimationFat();
                break;
            case 2:
                MoveAnimationBlack();
                break;
            case 3:
                MoveAnimationPirate();
                break;
            case 4:
                MoveAnimationNinja();
                break;
            case 5:
                MoveAnimationRobo();
                break;
        }
		
		
		
	}
	
	public void CatThinkAnimation()
    {

        if (m_actionHolderObject == null)
        {
            m_actionHolderObject = Instantiate(_actionHolder) as GameObject;
            m_animator = m_actionHolderObject.GetComponent<TextureAnimation>();
        }
        // Same guard as the move animation; the flag is set before the switch and cleared only by
        // FinishAnimationCallback.
        if (m_isAnyAnimation) return;

        m_isAnyAnimation = true;
        switch(_catType)
        {
            case 0:
            NormalThink();
            break;
            case 1:
            FatThink();
            break;
            case 2:
            BlackThink();
            break;
            case 3:
            PirateThink();
            break;
            case 4:
            NinjaThink();
            break;
            case 5:
            RoboThink();
            break;
        }
      }	
	
	public void CatDieAnimation()
    {
		// Dying wipes the persisted type and all immunity, so powers do not survive a death.
		DataHandler.SetPlayerType(0);
        DataHandler.ResetAllImunity();
        // A move or think animation still running is ended first: its finish callback destroys its
        // holder, so the death frames need a fresh one.
        if (m_animator != null)
        {
            m_animator.FinishAnimation();
        }
        if (m_actionHolderObject == null)
        {
            m_actionHolderObject = Instantiate(_actionHolder) as GameObject;
            m_animator = m_actionHolderObject.GetComponent<TextureAnimation>();
        }
        // Tells the HUD on the instantiated PlayAreaGui screen, named with Unity's (Clone) suffix,
        // that the player animation is playing.
        if (GameObject.Find("PlayAreaGui(Clone)").GetComponent<HudScreenGUIItemManager>())
        {
            GameObject.Find("PlayAreaGui(Clone)").GetComponent<HudScreenGUIItemManager>()._isPlayerAnimation = true; 
        }
        // Unlike move and think, death ignores the busy flag and sets it itself, so later move or
        // think calls are dropped until the death frames end.
        m_isAnyAnimation = true;
        switch(_catType)
        {
            case 0:
            NormalDieAnimation();
            break;
            case 1:
            FatCatDieAnimation();
            break;
            case 2:
            BlackCatDieAnimation();
            break;
            case 3:
            PiratecatDieAnimation();
            break;
            case 4:
            NinjaCatDieAnimation();
            break;
            case 5:
            RoboCatDieAnimation();
            break;
        }

       
      }
	#endregion
	
	//**************Animation Callback***********************************//
	
	public override void FinishAnimationCallback ()
	{
        // Clearing the flag re-enables move and think, and nulling the field makes the next
        // request instantiate a fresh holder.
        m_isAnyAnimation = false;
        Destroy(m_actionHolderObject);
        m_actionHolderObject = null;
		
	}

	
}//end class
