/*
 * Plays game sound effects through four AudioSources. Player voice sounds use _player, level
 * results and button clicks use _levelPlay, hazard kills use _obs, and the high-score jingle uses
 * _highScore. Sounds on different sources can overlap. A new sound on the same source replaces the
 * one playing. Muting covers all four sources, and _isSound records the current choice.
 */
using UnityEngine;

public class GamePlaySound : MonoBehaviour {
		
	public bool _isSound;
	public AudioSource _player;
	public AudioSource _levelPlay;
	public AudioSource _obs;
	public AudioSource _highScore;
	public AudioClip _HighScoreSound;
	
	public AudioClip[] _playerEateCake;
	public AudioClip[] _playerThink;
	public AudioClip _catDieSound;
	public AudioClip _catLevelComplete;
	public AudioClip _levelFailedSound;
	public AudioClip _levelCleareed;
	public AudioClip _throatKillSound;
	public AudioClip _buttonClickSound;
	
	// Use this for initialization
	void Start () {
		// Looping is switched off here in code, whatever the scene sets, so each effect plays
		// once.
		_player.loop = false;
		_levelPlay.loop = false;
		_highScore.loop = false;
		
		// The key and value are the same ones SoundManager saves, so a muted choice is applied
		// again when this object starts.
		if( ( DataHandler.GetBgMusic( "GameSound" ) == "SoundOff" ) == true )
		{
			StopSound();
		}
		
	}
	
	public void StopSound()
	{
		_player.mute = true;
		_levelPlay.mute = true;
		_highScore.mute = true;
		_obs.mute = true;
		// _isSound is updated only by these two methods and never by the stored setting directly.
		_isSound = false;
	}
	
	public void PlaySound()
	{
		_player.mute = false;
		_levelPlay.mute = false;
		_highScore.mute = false;
		_obs.mute = false;
		_isSound = true;
	}
	
	
	public void PlayerEateCake()
	{
		// The clip index is the player type, so each type needs an entry in _playerEateCake and in
		// _playerThink.
		_player.audio.clip = _playerEateCake[ DataHandler.GetPlayerType() ];
		_player.Play();
		_player.loop = false ;
	}
	
	public void PlayerThink()
	{
		_player.audio.clip =  _playerThink[ DataHandler.GetPlayerType() ];
		_player.Play();
	}
	
	public void DieSound()
	{
		_player.audio.clip = _catDieSound;
		_player.Play();
	}
	
	public void PlayerLough()
	{
		_player.audio.clip = _catLevelComplete;
		_player.Play();
	}
	
	public void TroatKilledSound()
	{
		_obs.clip = _throatKillSound;
		_obs.Play();
	}
	
	public void LevelFieledSound()
	{
		_levelPlay.clip = _levelFailedSound;
		_levelPlay.Play();
	}
	
	public void LevelClearSound()
	{
		_levelPlay.clip = _levelCleareed;
		_levelPlay.Play();
	}
	public void ButtonClikedSound()
	{
		// Button clicks share _levelPlay with the clear and fail sounds, so a click cuts off a
		// result sound that is still playing.
		_levelPlay.clip = _buttonClickSound;
		_levelPlay.Play();
	}
	
	public void HighScoreSound()
	{
		_highScore.audio.clip = _HighScoreSound;
		_highScore.Play();
	}
	
}
