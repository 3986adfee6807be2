/*
 * Floating popup that appears at the player's screen position, then moves, scales and fades before
 * destroying itself. Start places it and runs the entry animation at once;
 * beginAnimationWithCallBack is the other path, which first corrects for screen aspect and waits
 * _InitialStartDelay before starting it. The animation is built from action components on a
 * separate holder object kept in mAnimObj, so destroying that holder through stopAllActions
 * cancels whatever is running. When the grouped move, scale and colour actions end,
 * beginAnimationFinished removes both the holder and the popup.
 */
using UnityEngine;

public class ScoreObj : MonoBehaviour 
{

	/// <summary>
	/// Holder for the running action components; only one is kept, and both begin methods stop the
	/// previous one first.
	/// </summary>
	private GameObject mAnimObj;	

	/// <summary>
	/// Target position in 0 to 1 screen units; Start replaces x with the player's x, so only y and
	/// z from the inspector take effect there.
	/// </summary>
	public Vector3 _EndPos 					= new Vector3(0,0,0);	
	public Vector2 _StartScale 			= new Vector2(1,1);
	public Vector2 _EndScale 				= new Vector2(1,1);
	public bool _FadeOut 					= true;	
	/// <summary>
	/// Both start half transparent; with _FadeOut off the popup keeps this look.
	/// </summary>
	protected Color _StartColor 		= new Color(0.5f,0.5f,0.5f,0.5f);
	protected Color _EndColor 			= new Color(0.5f,0.5f,0.5f,0.5f);

	public float _InitialStartDelay 	= 1.0f;	
	public float _duration 				= 1.0f;
	
	public bool _VisibleOnStart				= true;	
	public bool _alignCenterAccordingToScreen 	= true;
	public bool _maintainBaseSize 			= true;
	public EaseActionType _actionType 		= EaseActionType.EaseNormal;
	
	public EaseType _easeType;
	
	/// <summary>
	/// Aspect ratio the layout was designed for; the multiplier is this value divided by the
	/// current aspect.
	/// </summary>
	private float mfDefaultResolution 	= (float)4/3;
	private float mfResMultiplier 		= 1.0f;
	private float mfCurrentResolution;
	
	void Start()
	{
        // Converts world to pixels, then divides by the screen size to get the 0 to 1 units a
        // GUITexture position uses; pixel x 480 on a 960-wide screen gives 0.5.
        Vector3 cpos = GameObject.FindGameObjectWithTag("Mumma").transform.position;
        cpos = Camera.mainCamera.WorldToScreenPoint(cpos);
        transform.position = new Vector3(cpos.x / Screen.width, cpos.y / Screen.height,0);
        _EndPos = new Vector3(transform.position.x, _EndPos.y, _EndPos.z);
        // Start skips the delayed path, so aspect scaling is not applied here.
        if(_FadeOut)
        {
            // These replace the defaults before the animation reads them, so the fade starts fully
            // opaque and ends invisible.
            _StartColor = new Color(0.5f,0.5f,0.5f,1.0f);
            _EndColor = new Color(0.0f,0.0f,0.0f,0.0f);
        }
        beginEntryAnimation(); 
    }
	
	/* 
	 * The AnimObj is created immediately, but the Delaytime is set to _InitialStartDelay
	 * During which the animation begins
	 */
	public void beginAnimationWithCallBack()
	{	
		mfCurrentResolution    = (float)Screen.width/Screen.height;
		// On a 16:9 screen the multiplier is (4/3)/(16/9) = 0.75; centred alignment scales the
		// distance from the middle, so x 0.8 becomes 0.5 + 0.3 × 0.75 = 0.725.
		mfResMultiplier        = mfDefaultResolution/mfCurrentResolution;
		
		if(_alignCenterAccordingToScreen)
		{
				_EndPos.x -= 0.5f;
				_EndPos.x *= mfResMultiplier;
				_EndPos.x += 0.5f;
		}
		else
		{
			_EndPos.x *= mfResMultiplier;
		}
			
		
		if(_maintainBaseSize)
		{
			// Only widths are scaled, so with 0.75 a start scale of (1, 1) becomes (0.75, 1),
			// keeping the 4:3 shape.
			_StartScale.x *= mfResMultiplier;
			_EndScale.x   *= mfResMultiplier;
		}
			
		
		stopAllActions();
		
		if(_FadeOut)
		{
			_StartColor = new Color(0.5f,0.5f,0.5f,1.0f);
			_EndColor = new Color(0.0f,0.0f,0.0f,0.0f);
		}
			
		GUITexture guiTexture = (GUITexture)GetComponent(typeof(GUITexture));
		if( guiTexture != null)
		{
			// Hiding here lasts only through the delay, since beginEntryAnimation always enables
			// the components.
			if(_VisibleOnStart)
				guiTexture.enabled = true;
			else
				guiTexture.enabled = false;
		}
		
		GUIText guiText = (GUIText)GetComponent(typeof(GUIText));
		if( guiText != null)
		{
			if(_VisibleOnStart)
				guiText.enabled = true;
			else
				guiText.enabled = false;
		}
	
		gameObject.transform.localScale = new Vector3(_StartScale.x, _StartScale.y, gameObject.transform.localScale.z);

		// The delay and the callback are chained in a sequence, so the entry animation starts only
		// after _InitialStartDelay seconds.
		mAnimObj = new GameObject();
		mAnimObj.name = "BeginAnim Delay";
		CDelayTime delayAction = (CDelayTime)mAnimObj.AddComponent(typeof(CDelayTime));
		
		delayAction.actionWithDuration(_InitialStartDelay);
		
		CCallFunc cCallback = (CCallFunc)mAnimObj.AddComponent(typeof(CCallFunc));
		cCallback.actionWithCallBack(new CCallFunc.CallBack(beginEntryAnimation));
				
		CSequence seq = (CSequence)mAnimObj.AddComponent(typeof(CSequence));
		seq.actionWithActions(new CAction[]{
			delayAction,
			cCallback
		});
		
		seq.runAction();
		
	}
	
	
	
	/*
	 * The actual Entry Animation, MoveTo, Scale and FadeIn
	 */
	public void beginEntryAnimation()
	{
		// Calling this while the delay sequence is still running cancels it.
		stopAllActions();
				
		GUITexture guiTexture = (GUITexture)GetComponent(typeof(GUITexture));
		if( guiTexture != null)
		{
			guiTexture.enabled = true;
			guiTexture.color = _StartColor;
		}
		
		GUIText guiText = (GUIText)GetComponent(typeof(GUIText));
		if( guiText != null)
		{
			guiText.enabled = true;
			guiText.material.color = _StartColor;
		}
				
		// EaseNone skips the actions entirely: the end state is applied at once and the popup is
		// destroyed within the same call.
		if( _actionType != EaseActionType.EaseNone )
		{
			mAnimObj = new GameObject();
			mAnimObj.name = "BeginAnimation " + gameObject.name;

			CMoveTo moveTo = (CMoveTo)mAnimObj.AddComponent(typeof(CMoveTo));	
			moveTo.actionWith(gameObject,_EndPos,_duration);
			
			CAction   easedMoveTo;
			CEaseNone linearMoveTo;
			// Each ease wrapper takes the move action; unknown action types fall back to the
			// linear wrapper, as in the scale switch below.
			switch( _actionType )
			{
				case EaseActionType.EaseNormal: 
					 linearMoveTo = (CEaseNone)mAnimObj.AddComponent(typeof(CEaseNone));	
					 linearMoveTo.actionWithAction( moveTo );
					 easedMoveTo = linearMoveTo;
					 break;
				case EaseActionType.EaseCubic: 
					CEaseCubic cubicMoveTo = (CEaseCubic)mAnimObj.AddComponent(typeof(CEaseCubic));	
					 cubicMoveTo.actionWithAction( moveTo, _easeType );
					 easedMoveTo = cubicMoveTo;
					 break;
				case EaseActionType.EaseExponential: 
					CEaseExponential exponentialMoveTo = (CEaseExponential)mAnimObj.AddComponent(typeof(CEaseExponential));	
					exponentialMoveTo.actionWithAction( moveTo, _easeType );
					easedMoveTo = exponentialMoveTo;
					 break;	 
				case EaseActionType.EaseElastic: 
					CEaseElastic elasticMoveTo = (CEaseElastic)mAnimObj.AddComponent(typeof(CEaseElastic));	
					 elasticMoveTo.actionWithAction( moveTo, _easeType );
					 easedMoveTo = elasticMoveTo;
					 break;	 
				default: 
					 linearMoveTo = (CEaseNone)mAnimObj.AddComponent(typeof(CEaseNone));	
					 linearMoveTo.actionWithAction( moveTo );
					 easedMoveTo = linearMoveTo;
					 break;
			}			
			
			CScaleTo scaleTo = (CScaleTo)mAnimObj.AddComponent(typeof(CScaleTo));
			scaleTo.actionWith(gameObject,new Vector2(_EndScale.x, _EndScale.y),_duration);
			
			CAction   easedScaleTo;
			CEaseNone linearScaleTo;
			switch( _actionType )
			{
				case EaseActionType.EaseNormal: 
					 linearScaleTo = (CEaseNone)mAnimObj.AddComponent(typeof(CEaseNone));	
					 linearScaleTo.actionWithAction( scaleTo );
					 easedScaleTo = linearScaleTo;
					 break;
				case EaseActionType.EaseCubic: 
					CEaseCubic cubicScaleTo = (CEaseCubic)mAnimObj.AddComponent(typeof(CEaseCubic));	
					 cubicScaleTo.actionWithAction( scaleTo, _easeType );
					 easedScaleTo = cubicScaleTo;
					 break;
				case EaseActionType.EaseExponential: 
					CEaseExponential exponentialScaleTo = (CEaseExponential)mAnimObj.AddComponent(typeof(CEaseExponential));	
					exponentialScaleTo.actionWithAction( scaleTo, _easeType );
					easedScaleTo = exponentialScaleTo;
					 break;	 
				case EaseActionType.EaseElastic: 
					CEaseElastic elasticScaleTo = (CEaseElastic)mAnimObj.AddComponent(typeof(CEaseElastic));	
					 elasticScaleTo.actionWithAction( scaleTo, _easeType );
					 easedScaleTo = elasticScaleTo;
					 break;	 
				default: 
					 linearScaleTo = (CEaseNone)mAnimObj.AddComponent(typeof(CEaseNone));	
					 linearScaleTo.actionWithAction( scaleTo );
					 easedScaleTo = linearScaleTo;
					 break;
			}	
				
			CAction changeColor;
			
			// Colour is animated on the GUITexture if present, otherwise on the GUIText material,
			// so the object needs one of the two.
			if( GetComponent(typeof(GUITexture)) != null )
			{
				CChangeColorGUITexture changeColorGUITexture = (CChangeColorGUITexture)mAnimObj.AddComponent(typeof(CChangeColorGUITexture));
				changeColorGUITexture.actionWith((GUITexture)GetComponent(typeof(GUITexture)),_EndColor,_duration);
				changeColor = changeColorGUITexture;
			}
			else
			{
				CChangeColorMat changeColorMat = (CChangeColorMat)mAnimObj.AddComponent(typeof(CChangeColorMat));
				changeColorMat.actionWith(((GUIText)GetComponent(typeof(GUIText))).material, _EndColor, _duration);
				changeColor = changeColorMat;
			}
			
				
			// The three actions are grouped in one spawn action, and the sequence calls
			// beginAnimationFinished once that group ends.
			CSpawnAction spawn = (CSpawnAction)mAnimObj.AddComponent(typeof(CSpawnAction));
			spawn.actionWithActions(new CAction[]{
					easedMoveTo,
					easedScaleTo,
					changeColor
			});

			CCallFunc cCallback = (CCallFunc)mAnimObj.AddComponent(typeof(CCallFunc));
			cCallback.actionWithCallBack(new CCallFunc.CallBack(beginAnimationFinished));
					
			CSequence seq = (CSequence)mAnimObj.AddComponent(typeof(CSequence));
			seq.actionWithActions(new CAction[]{
				spawn,
				cCallback
			});
			
			seq.runAction();
				
		}
		else
		{
			gameObject.transform.position = _EndPos;
			gameObject.transform.localScale = new Vector3(_EndScale.x, _EndScale.y, gameObject.transform.localScale.z);
			if(guiTexture != null)
				guiTexture.color = _EndColor;
			if(guiText != null)
				guiText.material.color = _EndColor;
			beginAnimationFinished();
		}
	}
	
	public void beginAnimationFinished()
	{
		stopAllActions();
		// Destroys the popup itself, so each ScoreObj shows once.
		Destroy(gameObject);
	}
	
	public void stopAllActions()
	{	
		
		/* destroying the animObj, which will in turn stop all actions on it */
		if( mAnimObj != null )
		{
			Destroy(mAnimObj);
			
			/* resetting to null */
			mAnimObj = null;
		}
	}
}
