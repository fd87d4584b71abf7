// A small working replacement for iTween, the tweening library, written from its callers in src/: each tween is a
// component on its target that the frame loop updates. After its delay it runs over its time in game time and ends
// exactly at its target (a shake back where it started), then sends oncomplete to the target. Easing is linear.
// A new tween of the same kind on the same object stops the old one.
using System.Collections;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour {

	/// <summary>
	/// Only two of iTween's ease types are declared.
	/// </summary>
	public enum EaseType {easeOutQuad, easeOutExpo}

	static System.Random random = new System.Random();
	string kind;
	Hashtable args;
	float begin, time;
	bool running;
	Vector3 from;
	Color fromColor;
	float fromVolume;

	public static Hashtable Hash(params object[] args) {
		Hashtable hash = new Hashtable();
		for (int i = 0; i < args.Length; i += 2) {
			hash[args[i]] = args[i + 1];
		}
		return hash;
	}

	/// <summary>
	/// Only this object's own material changes, while iTween's ColorTo also colours children by
	/// default.
	/// </summary>
	public static void ColorTo(GameObject target, Color color, float time) {
		Launch(target, "color", Hash("color", color, "time", time));
	}

	public static void MoveTo(GameObject target, Vector3 position, float time) {
		Launch(target, "move", Hash("position", position, "time", time));
	}

	public static void MoveTo(GameObject target, Hashtable args) {
		Launch(target, "move", args);
	}

	public static void ScaleTo(GameObject target, Vector3 scale, float time) {
		Launch(target, "scale", Hash("scale", scale, "time", time));
	}

	public static void ScaleTo(GameObject target, Hashtable args) {
		Launch(target, "scale", args);
	}

	public static void ShakeRotation(GameObject target, Vector3 amount, float time) {
		Launch(target, "shakeRotation", Hash("amount", amount, "time", time));
	}

	public static void ShakePosition(GameObject target, Vector3 amount, float time) {
		Launch(target, "shakePosition", Hash("amount", amount, "time", time, "islocal", true));
	}

	public static void AudioTo(GameObject target, Hashtable args) {
		Launch(target, "audio", args);
	}

	static void Launch(GameObject target, string kind, Hashtable args) {
		foreach (iTween old in target.components.OfType<iTween>().Where(t => t.kind == kind).ToList()) {
			if (old.running && kind.StartsWith("shake")) {
				old.Apply(1);
			}
			DestroyImmediate(old);
		}
		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.args = args;
		// A missing time throws here, where iTween falls back to one second.
		tween.time = (float)args["time"];
		tween.begin = Time.time + (args.ContainsKey("delay") ? (float)args["delay"] : 0f);
		Host.Wake(target);
	}

	bool Local {
		get { return args.ContainsKey("islocal") && (bool)args["islocal"]; }
	}

	void Update() {
		if (Time.time < begin) {
			return;
		}
		if (!running) {
			running = true;
			from = kind == "scale" ? transform.localScale : kind == "shakeRotation" ? transform.localEulerAngles : Local ? transform.localPosition : transform.position;
			fromColor = kind == "color" ? renderer.material.color : fromColor;
			fromVolume = kind == "audio" ? GetComponent<AudioSource>().volume : fromVolume;
		}
		float t = time > 0 ? (Time.time - begin) / time : 1;
		if (t < 0.9999f) {
			Apply(t);
			return;
		}
		Apply(1);
		DestroyImmediate(this);
		if (args.ContainsKey("oncomplete")) {
			gameObject.SendMessage((string)args["oncomplete"]);
		}
	}

	void Apply(float t) {
		if (kind == "color") {
			renderer.material.color = Color.Lerp(fromColor, (Color)args["color"], t);
		} else if (kind == "audio") {
			GetComponent<AudioSource>().volume = fromVolume * (1 - t) + (float)args["volume"] * t;
		} else if (kind == "scale") {
			transform.localScale = Vector3.Lerp(from, (Vector3)args["scale"], t);
		} else if (kind.StartsWith("shake")) {
			Vector3 amount = (Vector3)args["amount"] * (t < 1 ? 1 - t : 0);
			Vector3 shaken = from + new Vector3(amount.x * Random(), amount.y * Random(), amount.z * Random());
			if (kind == "shakeRotation") {
				transform.localEulerAngles = shaken;
			} else {
				transform.localPosition = shaken;
			}
		} else if (Local) {
			transform.localPosition = Vector3.Lerp(from, (Vector3)args["position"], t);
		} else {
			transform.position = Vector3.Lerp(from, (Vector3)args["position"], t);
		}
	}

	static float Random() {
		return (float)random.NextDouble() * 2 - 1;
	}
}
