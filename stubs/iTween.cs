// Stand-in for the iTween tweening library: Hash and MoveTo only. MoveTo adds a tween to the object
// that eases its position to the given x and z over the given time.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { easeInCubic, easeOutQuad }

	Vector3 from, to;
	bool local;
	float time, elapsed;
	EaseType easeType;

	public static Hashtable Hash (params object[] args)
	{
		Hashtable hash = new Hashtable ();
		for (int i = 0; i < args.Length; i += 2) {
			hash [args [i]] = args [i + 1];
		}
		return hash;
	}

	public static void MoveTo (GameObject target, Hashtable args)
	{
		iTween tween = target.AddComponent<iTween> ();
		tween.local = (bool)args ["islocal"];
		tween.from = tween.local ? target.transform.localPosition : target.transform.position;
		tween.to = new Vector3 (args.ContainsKey ("x") ? Convert.ToSingle (args ["x"]) : tween.from.x, tween.from.y, args.ContainsKey ("z") ? Convert.ToSingle (args ["z"]) : tween.from.z);
		tween.time = Convert.ToSingle (args ["time"]);
		tween.easeType = (EaseType)args ["easetype"];
	}

	void Update ()
	{
		elapsed = Mathf.Clamp (elapsed + Time.deltaTime, 0, time);
		float t = elapsed / time;
		Vector3 at = from + (to - from) * (easeType == EaseType.easeInCubic ? t * t * t : t * (2 - t));
		if (local) {
			transform.localPosition = at;
		} else {
			transform.position = at;
		}
		if (elapsed >= time) {
			Destroy (this);
		}
	}
}
