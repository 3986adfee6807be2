/*
 * Turns music and effects on or off. It forwards each choice to GameMusic or GamePlaySound and
 * saves it through DataHandler under the keys those classes check in Start, so the choice is
 * applied again at their next start.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {
	
	public GameObject _music;
	public GameObject _sound;
	
	
	public void StopMusic()
	{
		_music.GetComponent<GameMusic>().StopMusic();
		DataHandler.SetBgMusic("BGMusic", "MusicOff");
	}
	
	public void StartMusic()
	{
		_music.GetComponent<GameMusic>().StartMusic();
		DataHandler.SetBgMusic("BGMusic", "MusicOn");
	}	
	
	public void PlaySound()
	{
		_sound.GetComponent<GamePlaySound>().PlaySound();
		DataHandler.SetBgMusic("GameSound", "SoundOn");
	}
	
	public void StopSound()
	{
		_sound.GetComponent<GamePlaySound>().StopSound();
		DataHandler.SetBgMusic("GameSound", "SoundOff");
	}	
	
}
