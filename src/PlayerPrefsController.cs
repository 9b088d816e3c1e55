/*
 * Holds the music, sound-effect and review settings in a lazily created plain singleton backed by
 * PlayerPrefs. The first Instance access loads each key and writes its default when absent: both
 * audio states on, review off. The toggles save the new value and tell the matching audio
 * controller to re-apply it.
 */
using UnityEngine;

public class PlayerPrefsController {
	
	private  const string Game_BGMusicState = "13760_Game_BGMusicState";
	private  const string Game_SoundEffectState = "13760_Game_SoundEffectState";
	private  const string Game_ReviewState = "13760_Game_ReviewState";
	
	public AudioState bgMusicState;
	public AudioState soundEffectState;
	public ReviewState reviewState;
	
	private  static PlayerPrefsController instance;
	
	public static PlayerPrefsController Instance
	{
		get
		{
			if (instance == null)
			{
				instance = new PlayerPrefsController();
				instance.GetAllPrefs();
			}
			return instance ;
		}
	}
	
	private void GetAllPrefs()
	{
		// Stored ints are cast straight back to the enums, so the enum values must match those
		// saved earlier.
		if (PlayerPrefs.HasKey(Game_BGMusicState))
		{
			bgMusicState = (AudioState)PlayerPrefs.GetInt(Game_BGMusicState);
		}
		else
		{
			bgMusicState = AudioState.turnOn;
			PlayerPrefs.SetInt(Game_BGMusicState, (int)bgMusicState);
		}
		if (PlayerPrefs.HasKey(Game_SoundEffectState))
		{
			soundEffectState = (AudioState)PlayerPrefs.GetInt(Game_SoundEffectState);
		}
		else
		{
			soundEffectState = AudioState.turnOn;
			PlayerPrefs.SetInt(Game_SoundEffectState, (int)soundEffectState);
		}
		if (PlayerPrefs.HasKey(Game_ReviewState))
		{
			reviewState = (ReviewState)PlayerPrefs.GetInt(Game_ReviewState);
		}
		else
		{
			reviewState = ReviewState.Off ;
			PlayerPrefs.SetInt(Game_ReviewState, (int)reviewState);
		}
	}
	public void ChangeBgMusicState()
	{
		if ( this.bgMusicState == AudioState.turnOn)
		{
			bgMusicState = AudioState.turnOff ;
		}
		else
		{
			bgMusicState = AudioState.turnOn;
		}
		PlayerPrefs.SetInt(Game_BGMusicState, (int)bgMusicState);
		// Saves first, so the controller reads the new state through this instance.
		BackgroundMusicController.Instance.CheckBGMusicState();
	}
	
	public void ChangeSoundEffectState()
	{
		if ( this.soundEffectState == AudioState.turnOn)
		{
			soundEffectState = AudioState.turnOff;
		}
		else
		{
			soundEffectState = AudioState.turnOn;
		}
		Debug.Log(soundEffectState);
		PlayerPrefs.SetInt(Game_SoundEffectState, (int)soundEffectState);
		EffectMusicController.Instance.CheckSoundEffectState();
	}
	public void ChangeReviewState()
	{
		// Only Off changes to On; once the state is On, the call does nothing.
		if ( this.reviewState == ReviewState.Off)
		{
			reviewState = ReviewState.On ;
			PlayerPrefs.SetInt(Game_ReviewState, (int)reviewState);	
		}
	}
}
