/*
 * Moves a pooled snowball down at the shared static speed and recycles it below y −600. Touching
 * the plain player plays the death sound and loads level 2 after 1.5 s. Touching a boosted player
 * knocks the ball away along the line between their centres.
 */
using UnityEngine;
using System.Collections;

public class Snowball : MonoBehaviour {
	public AudioClip DeathMusic;
	public static float speed = 300;
	public Vector3 Dir;
	// Use this for initialization
	void Start () {
	
	}
	void OnTriggerEnter(Collider other)
	{
		if(other.tag == "Player")
		{
			EffectMusicController.Instance.Play(DeathMusic);
			StartCoroutine(gameover());
		}
		if(other.tag == "superplayer")
		{
			// Example: a ball directly right of the player gets Dir (1,0,0) and is pushed 600
			// units right over 1 s.
			Dir = Vector3.Normalize(this.transform.localPosition - other.transform.localPosition);
			iTween.MoveBy(this.gameObject, iTween.Hash("amount",new Vector3(Dir.x*600,Dir.y*250,0),"time",1));
		}
	}
	
	IEnumerator gameover()
	{
		yield return new WaitForSeconds(1.5f);

		Application.LoadLevel(2);
	}
	// Update is called once per frame
	void Update () {
		this.transform.Translate(speed * Vector3.down *Time.deltaTime);
		if(this.transform.position.y <= -600)
		{
			ObjectPoolExtensions.Recycle<Snowball>(this);
		}
	}
}
