using UnityEngine;

/// <summary>
/// Shows one screen at a time from _screens, starting with the first. LoadScreen makes the shown
/// screen leave (EXIT_TIME seconds), destroys it, and only then, from Update, shows a fresh copy of
/// the named prefab, so fields set on the prefab right after LoadScreen reach the copy.
/// </summary>
public class ScreenManager : MonoBehaviour
{
	public delegate void subScreenDelegateFunction( GUIItem item );
	
	public const float EXIT_TIME = 0.25f;
	
	/// <summary>
	/// Screen prefabs, found by name; the first is shown on Start.
	/// </summary>
	public GameObject[] _screens;
	
	/// <summary>
	/// Set by whoever made this manager; its screens call it.
	/// </summary>
	public subScreenDelegateFunction subScreenDelegate;
	
	private GameObject mCurrentScreen;
	private bool mbInputEnabled = true;
	private bool mbClosed = false;
	
	/// <summary>
	/// Name of the screen to show next; null when no change is pending.
	/// </summary>
	private string mPendingScreen = null;
	private bool mbExiting = false;
	private float mfExitTimer = 0.0f;
	
	void Start()
	{
		if( mCurrentScreen == null && mPendingScreen == null && _screens != null && _screens.Length > 0 )
		{
			ShowScreen( _screens[ 0 ] );
		}
	}
	
	void Update()
	{
		if( mbClosed || mPendingScreen == null )
		{
			return;
		}
		
		if( mbExiting )
		{
			mfExitTimer += Time.deltaTime;
			if( mfExitTimer < EXIT_TIME - 0.0001f )
			{
				return;
			}
			FinishExit();
		}
		
		// The old screen is already destroyed (it goes at the end of this frame) and ExitComplete, so
		// there is no frame in which neither copy exists.
		string t_name = mPendingScreen;
		mPendingScreen = null;
		GameObject t_prefab = FindScreenPrefab( t_name );
		
		if( t_prefab != null )
		{
			ShowScreen( t_prefab );
		}
		else
		{
			Debug.Log( "ScreenManager: no screen named " + t_name );
		}
	}
	
	/// <summary>
	/// Requests a change to the named screen; the last name asked for wins.
	/// </summary>
	public void LoadScreen( string name )
	{
		if( mbClosed )
		{
			return;
		}
		
		if( mPendingScreen == null && mCurrentScreen != null )
		{
			mbExiting = true;
			mfExitTimer = 0.0f;
			
			GUIItemsManager t_manager = mCurrentScreen.GetComponent< GUIItemsManager >();
			if( t_manager != null )
			{
				t_manager.BeginExit();
			}
		}
		
		mPendingScreen = name;
	}
	
	/// <summary>
	/// Destroys the shown screen and this manager.
	/// </summary>
	public void closeScreenManager()
	{
		mbClosed = true;
		mPendingScreen = null;
		mbExiting = false;
		
		if( mCurrentScreen != null )
		{
			Destroy( mCurrentScreen );
		}
		mCurrentScreen = null;
		
		Destroy( gameObject );
	}
	
	public void DisableInput()
	{
		mbInputEnabled = false;
	}
	
	public void EnableInput()
	{
		mbInputEnabled = true;
	}
	
	public bool IsInputEnabled()
	{
		return mbInputEnabled;
	}
	
	public GameObject GetCurrentScreen()
	{
		return mCurrentScreen;
	}
	
	private void FinishExit()
	{
		mbExiting = false;
		
		if( mCurrentScreen != null )
		{
			GUIItemsManager t_manager = mCurrentScreen.GetComponent< GUIItemsManager >();
			if( t_manager != null )
			{
				t_manager.CompleteExit();
			}
			Destroy( mCurrentScreen );
		}
		mCurrentScreen = null;
	}
	
	private GameObject FindScreenPrefab( string name )
	{
		if( _screens == null )
		{
			return null;
		}
		
		foreach( GameObject screen in _screens )
		{
			if( screen != null && screen.name == name )
			{
				return screen;
			}
		}
		return null;
	}
	
	private void ShowScreen( GameObject prefab )
	{
		mCurrentScreen = Instantiate( prefab ) as GameObject;
		
		// A new screen starts with input on, so a screen left while input was off still works
		// when shown again.
		mbInputEnabled = true;
		
		GUIItemsManager t_manager = mCurrentScreen.GetComponent< GUIItemsManager >();
		if( t_manager != null )
		{
			t_manager._screenManager = this;
		}
	}
}
