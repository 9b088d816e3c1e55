using UnityEngine;

public class star : MonoBehaviour {

	public static float speed = 200;
	
	void OnTriggerEnter(Collider other)//星星消失
	{
		if (other.tag == "Player"||other.tag=="superplayer")
		{
			this.Recycle();
		}
	}
	// Use this for initialization
	void Start () 
	{}
	// Update is called once per frame
	void Update () 
	{
		// Speed is static, so changing it moves every star at once; deltaTime keeps motion
		// frame-rate independent.
		transform.Translate(star.speed * Vector3.down * Time.deltaTime);
		// Stars at or below y -600 return to the pool.
		if(this.transform.position.y <= -600)//消失
		{
			this.Recycle();
		}
	}

}
