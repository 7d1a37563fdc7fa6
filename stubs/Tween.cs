// Stand-ins for the tween and 2D sprite plug-ins: iTween (after "delay", scales the object to
// "scale" over "time" seconds, linearly) and tk2dSprite (a plain sprite behaviour).
using System.Collections;
using UnityEngine;

public class tk2dSprite : MonoBehaviour { }

public class iTween : MonoBehaviour
{
	public enum EaseType { spring, easeInBack }

	Vector3 from, to;
	float delay, time, elapsed;

	public static Hashtable Hash(params object[] args)
	{
		var table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
		return table;
	}

	public static void ScaleTo(GameObject target, Hashtable args)
	{
		var old = target.GetComponent<iTween>();
		if (old != null) Destroy(old);
		var tween = target.AddComponent<iTween>();
		tween.to = (Vector3)args["scale"];
		tween.delay = args.ContainsKey("delay") ? (float)args["delay"] : 0f;
		tween.time = args.ContainsKey("time") ? (float)args["time"] : 1f;
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		if (elapsed < delay) return;
		if (elapsed - Time.deltaTime <= delay) from = transform.localScale;
		float t = time <= 0 ? 1 : (elapsed - delay) / time;
		transform.localScale = Vector3.Lerp(from, to, t);
		if (t >= 1) Destroy(this);
	}
}
