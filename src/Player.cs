/*
 * Handles the player's collisions. A snowball hitting the plain "Player" tag freezes every mover,
 * swaps in a hit sprite and plays an explosion before hiding the player. A star turns it into
 * "superplayer" at speed 800 for 4 s. recover then restores speed to match the button, tags it
 * "1Player" while it blinks for 1.2 s, and returns it to "Player"; Snowball ends the run only on
 * "Player", so the blink is a grace period.
 */
using UnityEngine;
using System.Collections;

public class Player : MonoBehaviour {

	public GameObject Boom;
    public static bool isover = false;

    public GameObject superleft;
    public GameObject superright;

    private void OnTriggerEnter(Collider other)
    {

        // The "1Player" and "superplayer" tags skip this branch, so hits during the boost or the
        // blink do nothing here.
        if (other.tag == "snowball" && tag == "Player")
        {
            if(Gamecontrol.isleft)
            {
                GetComponent<tk2dSpriteAnimator>().Stop();
                GetComponent<tk2dSprite>().SetSprite("12.1");
                StartCoroutine(boom());
            }
            if (Gamecontrol.isright)
            {
                GetComponent<tk2dSpriteAnimator>().Stop();
                GetComponent<tk2dSprite>().SetSprite("12");
                StartCoroutine(boom());
            }
            // Zeroing the shared static speeds halts the player, snowballs and stars. isover stops
            // input, scrolling and scoring in Gamecontrol.
            Gamecontrol.speed = 0;
            Snowball.speed = 0;
            star.speed = 0;
            isover = true;
        }
        if (other.tag == "star")
        {
            tag = "superplayer";
            Gamecontrol.speed = 800;
            // A new star starts the boost over: an earlier one's countdown and blink end here.
            StopCoroutine("recover");
            iTween.Stop(gameObject);
            // Restores full opacity in case an earlier blink was cut off partway.
            OnUpdateTween(1);
            StartCoroutine("recover");
        }
    }
    IEnumerator boom()
    {
        Boom.SetActive(true);
        Boom.GetComponent<tk2dSpriteAnimator>().Play("Clip5");
        // The object is deactivated 1 s after the explosion starts, which also ends its
        // coroutines.
        yield return new WaitForSeconds(1);
        gameObject.SetActive(false);
    }
	
	IEnumerator recover()
	{
        yield return new WaitForSeconds(4);
        // isdown shows whether the button is still held, so the player resumes either at the slow
        // speed with the matching animation or at 400.
        if (Gamecontrol.isdown)
        {
            Gamecontrol.speed = 100;
            Gamecontrol.ismousedown = true;
            if (Gamecontrol.isleft)
            {
                GetComponent<tk2dSpriteAnimator>().Stop();
                GetComponent<tk2dSpriteAnimator>().Play("Clip4");
            }
            else
            {
                GetComponent<tk2dSpriteAnimator>().Stop();
                GetComponent<tk2dSpriteAnimator>().Play("Clip2");
            }
        }
        else
        {
            Gamecontrol.speed = 400;
            Gamecontrol.ismousedown = false;
        }

        tag = "1Player";
        superleft.SetActive(false);
        superright.SetActive(false);

        // Six 0.2 s fades swing alpha 1→0→1 three times, and the tag stays "1Player" for those 1.2
        // s.
        iTween.ValueTo(gameObject, iTween.Hash("from", 1, "to", 0, "time", 0.2f, "onupdate", "OnUpdateTween", "onupdatetarget", gameObject));
        yield return new WaitForSeconds(0.2f);
        iTween.ValueTo(gameObject, iTween.Hash("from", 0, "to", 1, "time", 0.2f, "onupdate", "OnUpdateTween", "onupdatetarget", gameObject));
        yield return new WaitForSeconds(0.2f);
        iTween.ValueTo(gameObject, iTween.Hash("from", 1, "to", 0, "time", 0.2f, "onupdate", "OnUpdateTween", "onupdatetarget", gameObject));
        yield return new WaitForSeconds(0.2f);
        iTween.ValueTo(gameObject, iTween.Hash("from", 0, "to", 1, "time", 0.2f, "onupdate", "OnUpdateTween", "onupdatetarget", gameObject));
        yield return new WaitForSeconds(0.2f);
        iTween.ValueTo(gameObject, iTween.Hash("from", 1, "to", 0, "time", 0.2f, "onupdate", "OnUpdateTween", "onupdatetarget", gameObject));
        yield return new WaitForSeconds(0.2f);
        iTween.ValueTo(gameObject, iTween.Hash("from", 0, "to", 1, "time", 0.2f, "onupdate", "OnUpdateTween", "onupdatetarget", gameObject));
        yield return new WaitForSeconds(0.2f);
        tag = "Player";
	}  
    void OnUpdateTween(float value)
    {
        tk2dBaseSprite s = GetComponent<tk2dBaseSprite>();
        s.color = new Color(s.color.r, s.color.g, s.color.b, value);
    }
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // While boosted, the effect objects follow the direction each frame; recover hides both.
        if(tag == "superplayer" && Gamecontrol.isleft)
        {
            superleft.SetActive(true);
            superright.SetActive(false);
        }
        if (tag == "superplayer" && Gamecontrol.isright)
        {
            superright.SetActive(true);
            superleft.SetActive(false);
        }
	}
}
