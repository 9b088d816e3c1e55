using UnityEngine;

public class StairBuild : MonoBehaviour {

	public GameObject StairMove;
	public static bool isbuild = false;
	// Use this for initialization
	void OnEnable () {
        transform.parent = StairMove.transform;
	}
	
	// Update is called once per frame
	void Update () {
		// Recycled only between 700 and 2000; the upper bound means a segment placed far above is
		// left alone.
		if(this.transform.position.y >= 700)
		{
			if(this.transform.position.y < 2000)
			{
				ObjectPoolExtensions.Recycle<StairBuild>(this);
				isbuild = true;
			}
		}
	}
}
