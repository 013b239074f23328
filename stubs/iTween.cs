// Stand-in for the iTween tween library, written from the scripts' calls: MoveTo and ScaleTo with a
// linear ease, run frame by frame as a script on the moving object. Not the original.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour {
	public enum EaseType { linear }

	bool scale;
	Vector3 from, to;
	float time, elapsed;

	public static Hashtable Hash(params object[] args) {
		var hash = new Hashtable();
		for (int i = 0; i < args.Length; i += 2) hash[args[i]] = args[i + 1];
		return hash;
	}

	public static void MoveTo(GameObject target, Hashtable args) => Launch(target, args, false);

	public static void ScaleTo(GameObject target, Hashtable args) => Launch(target, args, true);

	static void Launch(GameObject target, Hashtable args, bool scale) {
		var tween = target.AddComponent<iTween>();
		tween.scale = scale;
		tween.from = scale ? target.transform.localScale : target.transform.position;
		tween.to = new Vector3(Value(args, "x", tween.from.x), Value(args, "y", tween.from.y), Value(args, "z", tween.from.z));
		tween.time = Value(args, "time", 0);
	}

	static float Value(Hashtable args, string key, float current) => args.ContainsKey(key) ? Convert.ToSingle(args[key]) : current;

	void Update() {
		elapsed += Time.deltaTime;
		// Always linear, whatever easetype is passed; iTween's default ease is easeOutExpo.
		var value = elapsed >= time ? to : from + (to - from) * (elapsed / time);
		if (scale) transform.localScale = value;
		else transform.position = value;
		if (elapsed >= time) Destroy(this);
	}
}
