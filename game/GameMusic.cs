/*
 * Plays background music through this object's AudioSource. It switches between the menu clip and
 * a clip chosen by stage. Stop and start only mute or unmute the source, so the clip keeps its
 * place. The stored setting is checked once in Start.
 */
using UnityEngine;

public class GameMusic : MonoBehaviour {
	
	
	public AudioClip[] _playMusic;
	public AudioClip _mainMenuMusic;
	
	
	// Use this for initialization
	void Start () {
		if( ( DataHandler.GetBgMusic( "BGMusic" ) == "MusicOff" ) == true )
		{
			StopMusic();
		}
	}
	
	public void SetMainMenuMusic()
	{
		gameObject.GetComponent<AudioSource>().clip = _mainMenuMusic;
		gameObject.GetComponent<AudioSource>().Play();
	}
	
	public void SetPlayMusic()
	{
		// Stage numbers start at 1, so stage 1 plays element 0 and the array needs one clip for
		// each stage.
		gameObject.GetComponent<AudioSource>().clip = _playMusic[ DataHandler.GetStageNo()-1 ];
		gameObject.GetComponent<AudioSource>().Play();
	}
	
	
	public void StopMusic()
	{
		gameObject.GetComponent<AudioSource>().mute = true;	
	}
	
	public void StartMusic()
	{
		gameObject.GetComponent<AudioSource>().mute = false;	
	}
}
