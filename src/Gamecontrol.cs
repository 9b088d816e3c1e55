/*
 * Runs a play session. Each frame it reads the mouse button, moves the player between walls at x
 * ±320, and scrolls two backgrounds and the stair holder upward. It also adds to the static score
 * and respawns stairs from a pool. Holding the button drops speed from 400 to 100, which slows
 * both the player and the scroll and switches to the slow animation; releasing the button restores
 * both. Two coroutines spawn pooled snowballs and stars at the top edge, and much of the state is
 * static so Player, StairBuild, EndingControl and TitleControl can read and reset it.
 */
using UnityEngine;
using System.Collections;

public class Gamecontrol : MonoBehaviour {
	public GameObject player;
	public Vector3 Dir ;
	public static float speed = 400;
	public GameObject BG1;
	public GameObject BG2;
	public GameObject StairMove;
	float Flyspeed;
	float hight;
    public static bool isright = true;
	public int count;
    public int scount;
    bool iscountplus = false;
    public StairBuild stair;
	public Snowball snowball;
	public star movestar;
	public static bool isdown;
	public static bool ismousedown;
    bool isslow;
    public static bool isleft;
	public static float score;
	public static float score1;
	public tk2dTextMesh Score;
    bool ispause = false;
	public GameObject Menu;
	public AudioClip EnterMusic;
	public AudioClip IngameMusic;
	// Use this for initialization
	void OnEnable()
	{
		iTween.MoveBy(this.gameObject, iTween.Hash("amount",new Vector3(0,0,0),"time",0));
	}
	void Start () {
		BackgroundMusicController.Instance.Play(IngameMusic);
       
		// Scroll speed is a fixed fraction of sideways speed: 0.267949 × 400 ≈ 107.2 units per
		// second, or ≈ 26.8 while the button is held at 100.
		Flyspeed = 0.267949f * speed;
		Dir.x = 1;
		player.GetComponent<tk2dSpriteAnimator>().Stop();
		player.GetComponent<tk2dSpriteAnimator>().Play("Clip1");
		// One background's rendered height, used below to wrap the two backgrounds.
		hight = BG1.GetComponent<tk2dSprite>().renderer.bounds.size.y;
        Vector3 stairposition = new Vector3(0, 0, 0);
        ObjectPoolExtensions.CreatePool<StairBuild>(stair);
        ObjectPoolExtensions.CreatePool<Snowball>(snowball);
		ObjectPoolExtensions.CreatePool<star>(movestar);
        // Pre-spawns three stair pieces 624 units apart, at y 0, −624 and −1248.
        for (int i = 0; i < 3; i++)
        {
            ObjectPoolExtensions.Spawn<StairBuild>(stair, stairposition);
			stairposition = new Vector3(stairposition.x,stairposition.y - 624,stairposition.z);
			
        }
		StartCoroutine(creatsnowball());
		StartCoroutine(creatstar());
	}
	IEnumerator creatsnowball()
	{
		while(true)
		{

			// The spawn interval shortens as the score grows: 1.5 s up to 20, 1.3 s above 20 up to
			// 40, and 1 s above 40. Each check reads the score afresh after the previous wait.
			// Balls appear at a random x in −320..320 and y 550.
			if(score <= 20)
			{
				yield return new WaitForSeconds(1.5f);
				Vector3 snowpo = new Vector3(Random.Range(-320f,320f),550,0);
				ObjectPoolExtensions.Spawn<Snowball>(snowball,snowpo);
			}
			if(score <= 40 && score >20)
			{			
				yield return new WaitForSeconds(1.3f);
				Vector3 snowpo = new Vector3(Random.Range(-320f,320f),550,0);
				ObjectPoolExtensions.Spawn<Snowball>(snowball,snowpo);
			}
			if(score > 40)
			{		
				yield return new WaitForSeconds(1f);
				Vector3 snowpo = new Vector3(Random.Range(-320f,320f),550,0);
				ObjectPoolExtensions.Spawn<Snowball>(snowball,snowpo);
			}
		}
	}
	IEnumerator creatstar()
	{
		
			while(true)
			{
				// A star spawns every 10 s, whatever the score.
				yield return new WaitForSeconds(10f);		
				Vector3 starpo = new Vector3(Random.Range(-320f,320f),550,0);
				ObjectPoolExtensions.Spawn<star>(movestar,starpo);
			}
	}
    IEnumerator wait()
    {
        // Code before the first yield runs inside StartCoroutine, so scount is bumped at once;
        // iscountplus then blocks further bumps for 0.6 s.
        scount++;
        iscountplus = true;
        yield return new WaitForSeconds(0.6f);
        iscountplus = false;
    }
	// Update is called once per frame
	void Update () {
		if(Input.GetMouseButtonDown(0) && !Player.isover && !ispause)
		{
			// Only the "Player" and "1Player" tags react to a press. While the tag is
			// "superplayer" a press neither slows nor re-animates the player, but isdown below is
			// still set so recover can apply the slow speed later.
			if(player.tag == "Player" || player.tag == "1Player")
			{
				ismousedown = true;
                isslow = true;
				speed = 100;	
				Flyspeed = 0.267949f * speed;
                // isslow lets only one of the two direction checks swap the animation.
                if(isleft && isslow)
                {
                    player.GetComponent<tk2dSpriteAnimator>().Stop();
                    player.GetComponent<tk2dSpriteAnimator>().Play("Clip4");
                    isslow = false;
                }
                if (isright && isslow)
                {
                    player.GetComponent<tk2dSpriteAnimator>().Stop();
                    player.GetComponent<tk2dSpriteAnimator>().Play("Clip2");
                    isslow = false;
                }
			}
		}
				
		if(Input.GetMouseButtonDown(0) && !Player.isover && !ispause)
		{
				isdown = true;
		}
		
		if(Input.GetMouseButtonUp(0) && !Player.isover)
		{
				isdown = false;
		}
		if(Input.GetMouseButtonUp(0) && !Player.isover)
		{
			if(player.tag == "Player" || player.tag == "1Player")
			{
				ismousedown = false;
				speed = 400;
				Flyspeed = 0.267949f * speed;
				if (isleft)
                {
                    player.GetComponent<tk2dSpriteAnimator>().Stop();
                    player.GetComponent<tk2dSpriteAnimator>().Play("Clip3");
                }
                if (isright)
                {
                    player.GetComponent<tk2dSpriteAnimator>().Stop();
                    player.GetComponent<tk2dSpriteAnimator>().Play("Clip1");
                }
			}
		}
		//remind where the player to do,change the direction and the animation.....
        if (player.transform.position.x <= -320 + 33.25f  && !isright)
        {
            // The left-wall turn fires once the player is 33.25 inside −320, and the isright check
            // makes it happen once per arrival. The animation chosen depends on whether the button
            // is held.
            isleft = false;
            isright = true;
            Dir.x = 1;
            if (!ismousedown)
            {
                player.GetComponent<tk2dSpriteAnimator>().Stop();
                player.GetComponent<tk2dSpriteAnimator>().Play("Clip1");
            }
            else
            {
                player.GetComponent<tk2dSpriteAnimator>().Stop();
                player.GetComponent<tk2dSpriteAnimator>().Play("Clip2");
            }
            
        }
        if (player.transform.position.x >= 320 - 33.25f && !isleft)
        {
			// The holder is placed from scount before wait increments it: the first right-wall
			// turn puts it at y 78, the next at 390, each 312 higher.
			StairMove.transform.position = new Vector3(StairMove.transform.position.x,312 * scount + 78,StairMove.transform.position.z);
            if (!iscountplus)
            {
                StartCoroutine(wait());
            }
			Debug.Log(scount);
            isright = false;
            isleft = true;
            Dir.x =-1;
            if (!ismousedown)
            {
                player.GetComponent<tk2dSpriteAnimator>().Stop();
                player.GetComponent<tk2dSpriteAnimator>().Play("Clip3");
            }
            else
            {
                player.GetComponent<tk2dSpriteAnimator>().Stop();
                player.GetComponent<tk2dSpriteAnimator>().Play("Clip4");
            }
        }
		

		// After a snowball hit the speed is 0, so the player stops.
		player.transform.Translate(speed * Dir *Time.deltaTime);

		
		if(!Player.isover)
		{
			Flyspeed = 0.267949f * speed;
			BG1.transform.Translate(Flyspeed * Vector3.up *Time.deltaTime);
			BG2.transform.Translate(Flyspeed * Vector3.up * Time.deltaTime);
			StairMove.transform.Translate(Flyspeed * Vector3.up * Time.deltaTime);
			
			// Score grows 1 per second normally, 0.25 while the button is held and 2 while
			// boosted.
			if(!ismousedown && player.tag != "superplayer")
			{
				score += Time.deltaTime;
			}
			if(ismousedown && player.tag != "superplayer")
			{
				score += Time.deltaTime/4;
				
			}
			if(player.tag == "superplayer")
			{
				score += Time.deltaTime*2;
			}
			

		
				Score.text = "" + score.ToString("f2");
        }
		// The two backgrounds leapfrog: one that scrolls past hight jumps down by twice that, e.g.
		// from 960 to −960 if hight is 960.
		if(BG1.transform.position.y >= hight)
		{
			BG1.transform.position -= new Vector3(0,2*hight,0);
		}
		if(BG2.transform.position.y >= hight)
		{
			BG2.transform.position -= new Vector3(0,2*hight,0);
		}
        // StairBuild sets isbuild when it recycles a piece. The loop runs once per set and places
        // a new piece (count + 2) × 624 below the holder, which is 1872 below for the first one.
        while (StairBuild.isbuild)
        {
            count++;
			
            Vector3 stairReposition = new Vector3(0, StairMove.transform.position.y - (count +2) * 624, 0);
            ObjectPoolExtensions.Spawn<StairBuild>(stair, stairReposition);
            StairBuild.isbuild = false;
		}
		

	}
	void Pause()
	{
        if (!ispause)
        {
            // Pausing freezes time and brings the menu to the origin; Continue moves it back out
            // to x 800 and resumes time.
            Time.timeScale = 0;
            Menu.transform.position = new Vector3(0, 0, 0);
            ispause = true;
        }

	}
	void Continue()
	{
		Time.timeScale = 1;
		Menu.transform.position = new Vector3(800,0,0);
		ispause = false;
	}
	void Back()
	{
		EffectMusicController.Instance.Play(EnterMusic);
		Application.LoadLevel(0);
		Time.timeScale = 1;
	}
}
