/*
 * Drives the title screen: it plays the title music, shows the introduction, toggles sound, shares
 * the stored best score and starts a run. startmenu resets the static state left over from any
 * earlier run before loading level 1.
 */
using UnityEngine;

public class TitleControl : MonoBehaviour {

	public AudioClip TitleMusic;
	public AudioClip EnterMusic;
	public AudioClip IngameMusic;
	public GameObject Introduce;
	public GameObject startIntroduce;
	public GameObject Music;
	float score;

	void begin()
	{
		Introduce.transform.position = new Vector3(0,0,0);
	}
	void startmenu()
	{
		Time.timeScale = 0;
		Gamecontrol.speed = 400;
		Gamecontrol.score = 0;
		Gamecontrol.score1 = 0;
		Gamecontrol.isleft = false;
		Gamecontrol.isright = true;
		Gamecontrol.isdown = false;
		Gamecontrol.ismousedown = false;
		StairBuild.isbuild = false;
		Snowball.speed = 300;
		star.speed = 200;
		Player.isover = false;
		Application.LoadLevel(1);
	}
	void EnterMusicControl()
	{
		EffectMusicController.Instance.Play(EnterMusic);
	}
	void SoundSwitch()
	{
		// The click sound plays before the toggle, at the old volume; a single press then flips
		// both the music and the effect setting.
		EffectMusicController.Instance.PlayButtonAudio();
		PlayerPrefsController.Instance.ChangeBgMusicState();
		PlayerPrefsController.Instance.ChangeSoundEffectState();
	}
	void CheckSound()
	{
		// The icon reflects only the music state: sprite "9" when off, "5" when on; OnEnable
		// applies the same rule when the screen appears.
		if(PlayerPrefsController.Instance.bgMusicState == AudioState.turnOff)
		{
			Music.GetComponent<tk2dSlicedSprite>().SetSprite("9");
		}
		else
		{
			Music.GetComponent<tk2dSlicedSprite>().SetSprite("5");
		}
	}
	void OnEnable()
	{
		if(PlayerPrefsController.Instance.bgMusicState == AudioState.turnOff)
		{
			Music.GetComponent<tk2dSlicedSprite>().SetSprite("9");
		}
		else
		{
			Music.GetComponent<tk2dSlicedSprite>().SetSprite("5");
		}
	}
	void sharebutton()
	{
		
		// Reads the top score that EndingControl saves.
		score = PlayerPrefs.GetFloat("13760_Score1");
		EasySDK.CallShare("超好玩的小游戏《天天兔跑》，我最终跑出了"+score+"米的好成绩，你能超过我吗？");
	}
	void feedback()
	{
		EasySDK.CallFeedBack();
	}
	// Use this for initialization
	void Start () {
		BackgroundMusicController.Instance.Play(TitleMusic);
	}
   
	// Update is called once per frame
	void Update () {
	
	}
}
