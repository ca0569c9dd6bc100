// Stand-in of the engine's runtime services: Screen (1280×720), Time, Input, PlayerPrefs (in memory),
// Application, Resources and Debug. What only a device does (opening a URL, quitting) is logged.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public static class Screen {
		public static int width { get { return 1280; } }
		public static int height { get { return 720; } }
	}

	public static class Time {
		public static float time;
		public static float deltaTime;
		public static float timeScale = 1;
		public static int frameCount;
	}

	public enum KeyCode {
		None, Backspace, Tab, Return, Escape, Space, UpArrow, DownArrow, RightArrow, LeftArrow, PageUp, PageDown, Home, End,
		A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch {
		public int fingerId;
		public Vector2 position;
		public TouchPhase phase;
	}

	/// <summary>Mouse, keys and touches as the host sets them for the coming frame.</summary>
	public static class Input {
		internal static bool down, up, held;
		static Vector3 mouse;
		static HashSet<KeyCode> keysDown = new HashSet<KeyCode>(), keysHeld = new HashSet<KeyCode>();
		static Touch[] touchList = new Touch[0];

		public static bool multiTouchEnabled { get; set; }
		public static Vector3 mousePosition { get { return mouse; } }
		public static bool GetMouseButtonDown (int button) { return button == 0 && down; }
		public static bool GetMouseButton (int button) { return button == 0 && held; }
		public static bool GetKey (KeyCode key) { return keysHeld.Contains(key); }
		public static bool GetKeyDown (KeyCode key) { return keysDown.Contains(key); }
		public static bool GetKeyDown (string name) { return GetKeyDown(Key(name)); }
		public static int touchCount { get { return touchList.Length; } }
		public static Touch[] touches { get { return (Touch[])touchList.Clone(); } }

		/// <summary>The key of a name such as "page up" or "g"; an unknown name throws, as the engine does.</summary>
		static KeyCode Key (string name) {
			KeyCode key;
			if (!Enum.TryParse(name.Replace(" ", ""), true, out key)) throw new ArgumentException("Input Key named: " + name + " is unknown");
			return key;
		}
		public static void Press (Vector2 point) { mouse = point; down = true; held = true; }
		public static void Release (Vector2 point) { mouse = point; up = true; held = false; }
		public static void Hold (KeyCode key, bool pressed) {
			if (pressed && keysHeld.Add(key)) keysDown.Add(key);
			if (!pressed) keysHeld.Remove(key);
		}
		public static void SetTouches (params Touch[] list) { touchList = list; }
		internal static void EndFrame () { down = false; up = false; keysDown.Clear(); }
		internal static void Clear () { EndFrame(); held = false; keysHeld.Clear(); touchList = new Touch[0]; mouse = Vector3.zero; }
	}

	public static class PlayerPrefs {
		static SortedDictionary<string, object> values = new SortedDictionary<string, object>(StringComparer.Ordinal);
		public static bool HasKey (string key) { return values.ContainsKey(key); }
		public static void SetInt (string key, int value) { values[key] = value; }
		public static int GetInt (string key) { return GetInt(key, 0); }
		public static int GetInt (string key, int defaultValue) {
			object v;
			return values.TryGetValue(key, out v) && v is int ? (int)v : defaultValue;
		}
		public static void SetString (string key, string value) { values[key] = value; }
		public static string GetString (string key) {
			object v;
			return values.TryGetValue(key, out v) && v is string ? (string)v : "";
		}
		public static void DeleteAll () { values.Clear(); }
		/// <summary>Every key and its value, a line each, in key order.</summary>
		public static IEnumerable<string> Lines () { return values.Select(p => p.Key + " = " + p.Value); }
	}

	public static class Application {
		public static string loadedLevelName;
		/// <summary>The load takes effect before the next frame.</summary>
		public static void LoadLevel (string name) { PlayerLoop.pendingLevel = name; }
		public static void OpenURL (string url) { PlayerLoop.Log("url: " + url); }
		public static void Quit () {
			PlayerLoop.Log("quit");
			PlayerLoop.quit = true;
		}
	}

	public static class Resources {
		/// <summary>What the host registered under that path, else null.</summary>
		public static Object Load (string path) {
			Object o;
			return PlayerLoop.resources.TryGetValue(path, out o) ? o : null;
		}
	}

	public static class Debug {
		public static void Log (object message) { PlayerLoop.Log(message == null ? "Null" : message.ToString()); }
		public static void LogError (object message) { PlayerLoop.Log("error: " + message); }
	}
}
