// The host's command loop: it starts the game in the Menu scene and turns each command (a player's
// taps, touches and keys, waits, and looks at the scene) into frames of the player loop.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Host {
	static readonly CultureInfo invariant = CultureInfo.InvariantCulture;

	public static void Main () {
		// Hands the loop Console.WriteLine as its output, before Start, so the Menu scene's first
		// frame already has it.
		PlayerLoop.output = Console.WriteLine;
		Start();
		string line;
		// Input ends the loop at end of input or once Run returns false; Run is never called on
		// the null line.
		while ((line = Console.ReadLine()) != null && Run(line)) { }
	}

	/// <summary>A fresh start in the Menu scene.</summary>
	public static void Start () {
		// The order matters: the loop is reset, the scene builders are registered, Menu is loaded,
		// and then one frame runs, so the first command meets a scene that has had a frame.
		PlayerLoop.Reset();
		Scenes.Register();
		Application.LoadLevel("Menu");
		PlayerLoop.Frame();
	}

	/// <summary>Runs one command; false once the player quits or the game has quit.</summary>
	public static bool Run (string line) {
		// Splitting drops runs of spaces; a blank line or one whose first word starts with # is
		// skipped and the loop goes on.
		string[] words = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0 || words[0].StartsWith("#")) return true;
		// Everything after the command word, trimmed, so names with spaces survive: "tap  Play Btn
		// " gives the name "Play Btn".
		string rest = line.Trim().Substring(words[0].Length).Trim();
		switch (words[0]) {
		case "load": Application.LoadLevel(rest); Frames(1); break;
		case "wait": Frames(Count(Number(words[1]))); break;
		case "tap":
			GameObject target = GameObject.Find(rest);
			GUITexture texture = target == null ? null : target.GetComponent<GUITexture>();
			if (texture == null) Print("no active GUITexture " + rest);
			else Click(texture.GetScreenRect().center);
			break;
		case "click": Click(Point(words, 1)); break;
		case "button":
			// Button rects have their origin at the top left; the last button drawn with that text
			// wins, and a default pair has a null Value, which means none was found.
			KeyValuePair<Rect, string> button = PlayerLoop.buttons.LastOrDefault(b => b.Value == rest);
			if (button.Value == null) Print("no button " + rest);
			else Click(new Vector2(button.Key.center.x, Screen.height - button.Key.center.y));
			break;
		// There are no steps in between: a press at the first point for one frame, then the
		// release at the second point.
		case "drag":
			Input.Press(Point(words, 1));
			Frames(1);
			Input.Release(Point(words, 3));
			Frames(1);
			break;
		case "touch": Touch(Point(words, 1), Point(words, 3), Number(words[5])); break;
		// A key is held for one frame's worth of seconds, which Count turns into exactly 1 frame.
		case "key": Hold(words[1], PlayerLoop.frame); break;
		case "hold": Hold(words[1], Number(words[2])); break;
		case "collide":
		case "enter":
			// The truck is the first object with a JControlledCar; the other object must be
			// active, and enter passes its Collider, which may be null.
			GameObject truck = PlayerLoop.objects.FirstOrDefault(o => o.GetComponent<JControlledCar>() != null);
			GameObject other = GameObject.Find(rest);
			if (truck == null || other == null) Print("no truck or no active " + rest);
			else if (words[0] == "collide") PlayerLoop.Collide(truck, other);
			else PlayerLoop.Enter(truck, other.GetComponent<Collider>());
			Frames(1);
			break;
		case "show": Show(); break;
		case "inspect": Inspect(rest); break;
		case "prefs": foreach (string p in PlayerPrefs.Lines()) Print("pref: " + p); break;
		case "quit": return false;
		default: Print("unknown command: " + line); break;
		}
		// False once the game has set quit, which also ends Main's loop.
		return !PlayerLoop.quit;
	}

	static void Print (string line) { PlayerLoop.Log(line); }

	static float Number (string word) { return float.Parse(word, invariant); }

	/// <summary>
	/// Seconds become whole frames, at least 1: with a frame of 0.02 s, 0.5 gives 25 and 0.001
	/// gives 1.
	/// </summary>
	static int Count (float seconds) { return Math.Max(1, (int)Math.Round(seconds / PlayerLoop.frame)); }

	static Vector2 Point (string[] words, int at) { return new Vector2(Number(words[at]), Number(words[at + 1])); }

	static void Frames (int count) {
		// Stops early if the game quits partway through.
		for (int i = 0; i < count && !PlayerLoop.quit; i++) PlayerLoop.Frame();
	}

	/// <summary>A press at the point for one frame, then its release for the next.</summary>
	static void Click (Vector2 point) {
		Input.Press(point);
		Frames(1);
		Input.Release(point);
		Frames(1);
	}

	static void Hold (string key, float seconds) {
		// The key name is matched without regard to case, so "space" is KeyCode.Space.
		KeyCode code = (KeyCode)Enum.Parse(typeof(KeyCode), key, true);
		Input.Hold(code, true);
		Frames(Count(seconds));
		Input.Hold(code, false);
	}

	/// <summary>One finger from the first point to the second over the seconds, then lifted.</summary>
	static void Touch (Vector2 from, Vector2 to, float seconds) {
		int count = Count(seconds);
		// Runs count+1 frames: with count 2, Began at from, Moved at the midpoint, Ended at to;
		// Count is never 0, so the division is sound.
		for (int i = 0; i <= count; i++) {
			UnityEngine.Touch t = new UnityEngine.Touch();
			t.position = from + (to - from) * ((float)i / count);
			t.phase = i == 0 ? TouchPhase.Began : i == count ? TouchPhase.Ended : TouchPhase.Moved;
			Input.SetTouches(t);
			Frames(1);
		}
		// No touches afterwards, so the finger is lifted.
		Input.SetTouches();
	}

	static void Show () {
		Print("show: " + Application.loadedLevelName + ", time " + Time.time.ToString("0.##", invariant) + " s, timeScale " + Time.timeScale + ", volume " + AudioListener.volume);
		foreach (GameObject g in PlayerLoop.objects) {
			GUITexture t = g.GetComponent<GUITexture>();
			// Only active objects that have a GUITexture are listed.
			if (t == null || !g.activeInHierarchy) continue;
			Print("gui: " + g.name + " " + t.GetScreenRect() + " alpha " + t.color.a.ToString("0.##", invariant) + " texture " + Value(t.texture));
		}
		foreach (KeyValuePair<Rect, string> l in PlayerLoop.labels) Print("label: " + l.Value + " " + l.Key);
		foreach (KeyValuePair<Rect, string> b in PlayerLoop.buttons) Print("button: " + b.Value + " " + b.Key);
	}

	static void Inspect (string name) {
		// Prefers an active object of that name, else falls back to any, so inactive objects can
		// still be inspected.
		GameObject g = PlayerLoop.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy) ?? PlayerLoop.objects.FirstOrDefault(o => o.name == name);
		if (g == null) {
			Print("no object " + name);
			return;
		}
		Transform t = g.transform;
		Print("inspect: " + name + " active " + g.activeInHierarchy + ", tag " + g.tag + ", position " + t.position + ", eulerAngles " + t.eulerAngles + ", localScale " + t.localScale);
		foreach (Component c in g.GetComponents<Component>()) {
			if (c is Transform) continue;
			List<string> fields = new List<string>();
			// Walks up from the script's own type and stops at the engine base types, so only
			// fields of the script and its script bases are listed; DeclaredOnly keeps each field
			// from appearing twice.
			for (Type type = c.GetType(); type != typeof(Component) && type != typeof(Behaviour) && type != typeof(MonoBehaviour); type = type.BaseType) {
				foreach (FieldInfo f in type.GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly)) {
					// Constants and fields whose names contain "<", such as auto-property backing
					// fields, are left out.
					if (f.IsLiteral || f.Name.Contains("<")) continue;
					fields.Add(f.Name + " " + Value(f.GetValue(f.IsStatic ? null : c)));
				}
			}
			// MotorRPM is a property, not a field, so it is added by hand.
			if (c is JCar) fields.Add("MotorRPM " + Value(((JCar)c).MotorRPM));
			Print("  " + c.GetType().Name + ": " + string.Join(", ", fields));
		}
	}

	static string Value (object v) {
		if (v == null) return "null";
		// Engine objects print by name, or "destroyed" when the bool conversion is false.
		if (v is UnityEngine.Object) return (UnityEngine.Object)v ? ((UnityEngine.Object)v).name : "destroyed";
		if (v is float) return ((float)v).ToString("0.##", invariant);
		if (v is Array) return "[" + string.Join(", ", ((Array)v).Cast<object>().Select(Value)) + "]";
		if (v is string || v.GetType().IsPrimitive || v.GetType().IsEnum || v.GetType().Namespace == "UnityEngine") return v.ToString();
		// Any other object prints its public fields in braces, each value formatted by this same
		// method.
		return "{" + string.Join(", ", v.GetType().GetFields().Select(f => f.Name + " " + Value(f.GetValue(v)))) + "}";
	}
}
