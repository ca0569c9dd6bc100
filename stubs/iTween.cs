// Stand-in of the iTween tweening plug-in: MoveTo, ScaleTo and FadeTo run in scaled time after
// "delay" over "time" (eased linearly), end exactly on the target, then send "onComplete" to
// "onCompleteTarget". Each tween is a component on its target, as the plug-in's are.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour {
	public enum EaseType { linear, easeOutQuint, easeInCubic, easeOutElastic }

	string kind;
	Hashtable args;
	float elapsed;
	bool running;
	Vector3 from;
	float fromAlpha;

	public static Hashtable Hash (params object[] args) {
		Hashtable table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
		return table;
	}

	public static void MoveTo (GameObject target, Hashtable args) { Launch(target, "move", args); }
	public static void ScaleTo (GameObject target, Hashtable args) { Launch(target, "scale", args); }
	public static void FadeTo (GameObject target, Hashtable args) { Launch(target, "fade", args); }

	static void Launch (GameObject target, string kind, Hashtable args) {
		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.args = args;
	}

	float Number (string key, float otherwise) {
		return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : otherwise;
	}

	void Update () {
		if (!enabled) return;
		if (!running) {
			if (elapsed < Number("delay", 0)) {
				elapsed += Time.deltaTime;
				return;
			}
			running = true;
			elapsed = 0;
			from = kind == "move" ? transform.position : transform.localScale;
			GUITexture texture = GetComponent<GUITexture>();
			fromAlpha = texture == null ? 0 : texture.color.a;
		} else {
			elapsed += Time.deltaTime;
		}
		float time = Number("time", 1);
		float t = time <= 0 ? 1 : Mathf.Clamp01(elapsed / time);
		Apply(t);
		if (t < 1) return;
		enabled = false;
		gameObject.components.Remove(this);
		if (args.ContainsKey("onComplete")) {
			GameObject target = args.ContainsKey("onCompleteTarget") ? (GameObject)args["onCompleteTarget"] : gameObject;
			target.SendMessage((string)args["onComplete"]);
		}
	}

	void Apply (float t) {
		if (kind == "fade") {
			GUITexture texture = GetComponent<GUITexture>();
			// Only a GUITexture's alpha fades in this stub; iTween's FadeTo also fades GUIText,
			// renderers and lights.
			if (texture == null) return;
			Color c = texture.color;
			c.a = Mathf.Lerp(fromAlpha, Number("alpha", 0), t);
			texture.color = c;
			return;
		}
		Vector3 to = new Vector3(Number("x", from.x), Number("y", from.y), Number("z", from.z));
		Vector3 now = Vector3.Lerp(from, to, t);
		if (t >= 1) now = to;
		if (kind == "move") transform.position = now;
		else transform.localScale = now;
	}
}
