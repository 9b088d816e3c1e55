/*
 * Shows the result screen. On enable it merges the run's score into three stored best scores,
 * saves them and fills the text meshes. The again and back handlers reset or leave the run and
 * load another level, and sharebutton posts the best score through EasySDK.
 */
using UnityEngine;

public class EndingControl : MonoBehaviour {
	public GameObject IntroduceMenu ;
	float Score1;
	float Score2;
	float Score3;
	public tk2dTextMesh score1;
	public tk2dTextMesh score2;
	public tk2dTextMesh score3;
	public tk2dTextMesh score;
	public float _score;
	public GameObject record;
	public AudioClip ResultMusic;
	public AudioClip IngameMusic;
	public AudioClip EnterMusic;


	void again()
	{
		EffectMusicController.Instance.Play(EnterMusic);
		BackgroundMusicController.Instance.Play(IngameMusic);
		// Static fields survive Application.LoadLevel, so the Gamecontrol, StairBuild, Snowball,
		// star and Player statics are reset by hand here. Level 1 then starts with time frozen
		// until something sets timeScale back to 1.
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
	void back()
	{
		EffectMusicController.Instance.Play(EnterMusic);
		Time.timeScale = 1;
		Application.LoadLevel(0);
	}

	void OnEnable()
	{
		BackgroundMusicController.Instance.Play(ResultMusic);
		_score = Gamecontrol.score;
		// Missing keys read as 0, so on a first run any non-negative score takes first place and
		// shows the record marker.
		Score1 = PlayerPrefs.GetFloat("13760_Score1");
		Score2 = PlayerPrefs.GetFloat("13760_Score2");
		Score3 = PlayerPrefs.GetFloat("13760_Score3");
		// Inserts the score into the descending top three, and a tie goes above the existing
		// entry. Example: bests 50, 30, 10 and a score of 35 become 50, 35, 30.
		if(_score < Score1)
		{
			if(_score < Score2)
			{
				if(_score < Score3)
				{
					//do nothing.
				}
				else
				{
					
					Score3 = _score;
					record.SetActive(true);
				}
			}
			else
			{
				Score3 = Score2;
				Score2 = _score;
				record.SetActive(true);
			}
		}
		else
		{
			Score3 = Score2;
			Score2 = Score1;
			Score1 = _score;
			record.SetActive(true);
		}
		
		
		PlayerPrefs.SetFloat("13760_Score1", Score1);
		PlayerPrefs.SetFloat("13760_Score2", Score2);
		PlayerPrefs.SetFloat("13760_Score3", Score3);
		
		score1.text = ""+Score1.ToString("f2");
		score2.text = ""+Score2.ToString("f2");
		score3.text = ""+Score3.ToString("f2");
		score.text = _score.ToString("f2");
	}

	void sharebutton()
	{
		EasySDK.CallShare("超好玩的小游戏《天天兔跑》，我最终跑出了"+Score1+"米的好成绩，你能超过我吗？");
	}
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
