// A small working replacement of the iTween library, with the two tweens the scripts call and Stop. Each tween is
// a component on the target that runs each frame and removes itself when done.
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour
{
	Hashtable args;
	float time, elapsed, done;

	public static Hashtable Hash(params object[] pairs)
	{
		Hashtable hash = new Hashtable();
		for (int i = 0; i + 1 < pairs.Length; i += 2) hash[pairs[i]] = pairs[i + 1];
		return hash;
	}
	/// <summary>Moves the target by "amount" over "time" seconds.</summary>
	public static void MoveBy(GameObject target, Hashtable args) { Launch(target, args); }
	/// <summary>Sends "onupdate" to "onupdatetarget" with the value going from "from" to "to" over "time" seconds.</summary>
	public static void ValueTo(GameObject target, Hashtable args) { Launch(target, args); }

	/// <summary>Ends every tween on the target where it stands.</summary>
	public static void Stop(GameObject target)
	{
		foreach (iTween tween in target.components.OfType<iTween>().ToList()) Destroy(tween);
	}

	static void Launch(GameObject target, Hashtable args)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.args = args;
		tween.time = Convert.ToSingle(args["time"]);
		tween.Step(0);
	}
	void Update() { Step(Time.deltaTime); }
	void Step(float seconds)
	{
		elapsed += seconds;
		float part = time > 0 ? Math.Min(1, elapsed / time) : 1;
		if (args.ContainsKey("amount"))
		{
			transform.Translate((Vector3)args["amount"] * (part - done));
		}
		else
		{
			float from = Convert.ToSingle(args["from"]);
			((GameObject)args["onupdatetarget"]).SendMessage((string)args["onupdate"], from + (Convert.ToSingle(args["to"]) - from) * part);
		}
		done = part;
		if (part >= 1) Destroy(this);
	}
}
