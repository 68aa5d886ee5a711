// Stand-in for iTween, the tweening plug-in. Each tween is a component on its object that really
// moves, scales or turns it over the frames, linearly, and ends exactly on its target at its time;
// keys that no tween here uses are ignored.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour {

	public enum EaseType { linear, easeInSine, easeOutQuad, easeOutExpo, easeInBack, easeOutBack, easeOutElastic, easeInOutElastic }

	public enum LoopType { none, loop, pingPong }

	string type;
	Vector3 from, to;
	float time, elapsed;
	LoopType loopType;

	public static Hashtable Hash(params object[] args) {
		Hashtable hash = new Hashtable();
		for (int i = 0; i < args.Length; i += 2) hash[args[i]] = args[i + 1];
		return hash;
	}

	public static void MoveTo(GameObject target, Hashtable args) {
		Tween(target, "move", args);
	}

	public static void ScaleTo(GameObject target, Hashtable args) {
		Tween(target, "scale", args);
	}

	public static void RotateTo(GameObject target, Hashtable args) {
		Tween(target, "rotate", args);
	}

	// Shakes the scale by the given amounts and settles back on it.
	public static void PunchScale(GameObject target, Hashtable args) {
		Tween(target, "punch", args);
	}

	public static void Stop(GameObject target) {
		Stop(target, null);
	}

	// Stops the object's tweens of that kind, or all of them, at once.
	static void Stop(GameObject target, string type) {
		foreach (Component c in target.components) {
			iTween tween = c as iTween;
			if (tween != null && (type == null || tween.type == type)) {
				tween.enabled = false;
				Destroy(tween);
			}
		}
	}

	// A new tween replaces one of the same kind on that object; "speed" wins over "time".
	static void Tween(GameObject target, string type, Hashtable args) {
		Stop(target, type);
		iTween tween = target.AddComponent<iTween>();
		tween.type = type;
		tween.from = tween.Value();
		Vector3 start = type == "punch" ? new Vector3() : tween.from;
		tween.to = args.Contains("position") ? (Vector3)args["position"] : new Vector3(Number(args, "x", start.x), Number(args, "y", start.y), Number(args, "z", start.z));
		tween.time = args.Contains("speed") ? (tween.to - tween.from).magnitude / Number(args, "speed", 1) : Number(args, "time", 1);
		if (args.Contains("loopType")) tween.loopType = (LoopType)args["loopType"];
	}

	static float Number(Hashtable args, string key, float value) {
		return args.Contains(key) ? Convert.ToSingle(args[key]) : value;
	}

	Vector3 Value() {
		return type == "move" ? transform.position : type == "rotate" ? transform.eulerAngles : transform.localScale;
	}

	void Update() {
		elapsed += Time.deltaTime;
		float done = time > 0 ? Math.Min(elapsed / time, 1) : 1;
		Vector3 value = type == "punch" ? from + to * ((float)Math.Sin(2 * Math.PI * done) * (1 - done)) : done == 1 ? to : from + (to - from) * done;
		if (type == "move") transform.position = value;
		else if (type == "rotate") transform.eulerAngles = value;
		else transform.localScale = value;
		if (done < 1) return;
		elapsed = 0;
		if (loopType == LoopType.none) {
			Destroy(this);
		} else if (loopType == LoopType.pingPong) {
			Vector3 back = from;
			from = to;
			to = back;
		}
	}
}
