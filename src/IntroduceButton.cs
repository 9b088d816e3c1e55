using UnityEngine;

public class IntroduceButton : MonoBehaviour {

	public GameObject player;
	// Use this for initialization

	void begin()
	{
		this.transform.position = new Vector3(800,0,0);
		player.GetComponent<tk2dSpriteAnimator>().Stop();
		player.GetComponent<tk2dSpriteAnimator>().Play("Clip1");
		Time.timeScale = 1;
	}
	void move()
	{
		this.transform.position = new Vector3(800,0,0);
	}
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
