// A small working replacement for the iTween tweening plug-in: ScaleTo brings an object's
// localScale x and y to the given values over "time" seconds of game time with the elastic ease
// out; LookTo turns an object toward a point, at once when the time is 0.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { easeOutElastic }

	Vector3 fromScale, toScale;
	Quaternion fromRotation, toRotation;
	bool scaling;
	float duration, elapsed;

	public static Hashtable Hash(params object[] args)
	{
		var table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
		return table;
	}

	/// <summary>Starts a scale tween on the target, in place of the one it had.</summary>
	public static void ScaleTo(GameObject target, Hashtable args)
	{
		iTween tween = Tween(target, args.ContainsKey("time") ? Convert.ToSingle(args["time"]) : 1f);
		Vector3 s = target.transform.localScale;
		tween.scaling = true;
		tween.fromScale = s;
		tween.toScale = new Vector3(args.ContainsKey("x") ? Convert.ToSingle(args["x"]) : s.x, args.ContainsKey("y") ? Convert.ToSingle(args["y"]) : s.y, s.z);
	}

	public static void LookTo(GameObject target, Vector3 looktarget, float time)
	{
		iTween tween = Tween(target, time);
		tween.scaling = false;
		tween.fromRotation = target.transform.rotation;
		tween.toRotation = Quaternion.LookRotation(looktarget - target.transform.position);
		if (time <= 0) tween.Update();
	}

	static iTween Tween(GameObject target, float time)
	{
		iTween tween = target.GetComponent<iTween>() ?? target.AddComponent<iTween>();
		tween.enabled = true;
		tween.duration = time;
		tween.elapsed = 0;
		return tween;
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		float p = duration <= 0 ? 1 : Mathf.Clamp01(elapsed / duration);
		if (scaling)
		{
			float e = Ease(p);
			transform.localScale = new Vector3(fromScale.x + (toScale.x - fromScale.x) * e, fromScale.y + (toScale.y - fromScale.y) * e, fromScale.z);
		}
		else
		{
			Quaternion a = fromRotation, b = toRotation;
			float sign = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w < 0 ? -1 : 1;
			var q = new Quaternion(a.x + (sign * b.x - a.x) * p, a.y + (sign * b.y - a.y) * p, a.z + (sign * b.z - a.z) * p, a.w + (sign * b.w - a.w) * p);
			float n = (float)Math.Sqrt(q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
			transform.rotation = new Quaternion(q.x / n, q.y / n, q.z / n, q.w / n);
		}
		if (p >= 1) enabled = false;
	}

	/// <summary>Elastic ease out: overshoots and settles on 1 at the end.</summary>
	static float Ease(float p)
	{
		if (p <= 0 || p >= 1) return p <= 0 ? 0 : 1;
		return (float)(Math.Pow(2, -10 * p) * Math.Sin((p * 10 - 0.75) * (2 * Math.PI / 3)) + 1);
	}
}
