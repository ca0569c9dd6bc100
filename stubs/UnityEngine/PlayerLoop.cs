// Stand-in of the engine's player loop, which the host (examples/Player) drives: scene loading,
// the messages (Awake, Start, FixedUpdate, Update, OnGUI and the others), Invoke, coroutines, and the
// log the host prints. One frame is 0.02 s of scaled time.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public static class PlayerLoop {
		public const float frame = 0.02f;
		/// <summary>What the sum of frames may fall short of a due time by, and still be on it.</summary>
		const float due = 0.001f;
		/// <summary>The host's scenes by name; a load matches the name case-insensitively.</summary>
		public static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		/// <summary>The objects of the loaded scene.</summary>
		public static List<GameObject> objects = new List<GameObject>();
		/// <summary>Every logged line, and where the host prints it.</summary>
		public static List<string> lines = new List<string>();
		public static Action<string> output;
		/// <summary>What the last frame's OnGUI drew: each button or label and its text (or texture name).</summary>
		public static List<KeyValuePair<Rect, string>> buttons = new List<KeyValuePair<Rect, string>>();
		public static List<KeyValuePair<Rect, string>> labels = new List<KeyValuePair<Rect, string>>();
		public static bool quit;

		internal static string pendingLevel;
		internal static Dictionary<string, Object> resources = new Dictionary<string, Object>();
		static bool building;
		static List<Coroutine> invokes = new List<Coroutine>();
		static List<Coroutine> routines = new List<Coroutine>();
		static List<KeyValuePair<GameObject, Action>> messages = new List<KeyValuePair<GameObject, Action>>();
		static GameObject mouseTarget;
		static List<KeyValuePair<Rect, string>> drawnButtons = new List<KeyValuePair<Rect, string>>();
		static List<KeyValuePair<Rect, string>> drawnLabels = new List<KeyValuePair<Rect, string>>();
		static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

		public static void Log (string line) {
			lines.Add(line);
			if (output != null) output(line);
		}

		/// <summary>Back to a fresh start: no scene, no stored prefs, time 0.</summary>
		public static void Reset () {
			Unload();
			Application.loadedLevelName = null;
			pendingLevel = null;
			lines.Clear();
			buttons.Clear();
			labels.Clear();
			quit = false;
			PlayerPrefs.DeleteAll();
			Time.time = 0;
			Time.deltaTime = 0;
			Time.timeScale = 1;
			Time.frameCount = 0;
			AudioListener.volume = 1;
			Input.Clear();
			GUI.matrix = Matrix4x4.identity;
		}

		/// <summary>Runs make with the awakening held back, then wakes what it left active in the scene.</summary>
		public static void Build (Action make) {
			building = true;
			try { make(); } finally { building = false; }
			AwakeAll();
		}

		/// <summary>Makes the asset loadable by Resources.Load; a GameObject leaves the scene as a prefab.</summary>
		public static void Register (string path, Object asset) {
			if (asset is GameObject) Remove(((GameObject)asset).transform);
			resources[path] = asset;
		}

		static void Remove (Transform t) {
			objects.Remove(t.gameObject);
			foreach (Transform child in t.children) Remove(child);
		}

		public static void Collide (GameObject target, GameObject other) {
			Collision c = new Collision();
			c.gameObject = other;
			messages.Add(new KeyValuePair<GameObject, Action>(target, () => Send(target, "OnCollisionEnter", c)));
		}

		public static void Enter (GameObject target, Collider other) {
			messages.Add(new KeyValuePair<GameObject, Action>(target, () => Send(target, "OnTriggerEnter", other)));
		}

		public static void Frame () {
			if (pendingLevel != null) Load();
			Time.frameCount++;
			Time.deltaTime = frame * Time.timeScale;
			Time.time += Time.deltaTime;
			StartAll();
			if (Input.down) {
				GUITexture target = Topmost(Input.mousePosition);
				mouseTarget = target == null ? null : target.gameObject;
				if (mouseTarget) Send(mouseTarget, "OnMouseDown", null);
			}
			if (Input.up && mouseTarget) {
				Send(mouseTarget, "OnMouseUp", null);
				mouseTarget = null;
			}
			// Here FixedUpdate runs once per frame whenever the scale is above zero. Unity runs it
			// once per 0.02 s of scaled time, so at a time scale of 0.5, with these 0.02 s frames,
			// Unity would call it only every other frame.
			if (Time.timeScale > 0) CallAll("FixedUpdate");
			foreach (KeyValuePair<GameObject, Action> m in messages.ToArray()) if (m.Key) m.Value();
			messages.Clear();
			CallAll("Update");
			foreach (Coroutine i in invokes.ToArray()) {
				if (i.until > Time.time + due) continue;
				invokes.Remove(i);
				if (i.owner) Call(i.owner, i.method);
			}
			foreach (Coroutine r in routines.ToArray()) {
				if (!r.owner || !r.owner.gameObject.activeInHierarchy) { routines.Remove(r); continue; }
				if (r.until <= Time.time + due && r.frame < Time.frameCount && !Step(r)) routines.Remove(r);
			}
			drawnButtons = new List<KeyValuePair<Rect, string>>();
			drawnLabels = new List<KeyValuePair<Rect, string>>();
			GUI.matrix = Matrix4x4.identity;
			CallAll("OnGUI");
			buttons = drawnButtons;
			labels = drawnLabels;
			Input.EndFrame();
		}

		static void Load () {
			string name = pendingLevel;
			pendingLevel = null;
			string scene = scenes.Keys.FirstOrDefault(k => string.Equals(k, name, StringComparison.OrdinalIgnoreCase));
			if (scene == null) {
				Debug.LogError("Scene '" + name + "' couldn't be loaded: it is not one of the host's scenes.");
				return;
			}
			Unload();
			Application.loadedLevelName = scene;
			Log("scene: " + scene);
			Build(scenes[scene]);
		}

		static void Unload () {
			// Unloading sends only OnDisable; Unity also sends OnDestroy to each behaviour of the
			// unloaded scene.
			foreach (MonoBehaviour b in Behaviours()) Call(b, "OnDisable");
			foreach (GameObject g in objects) {
				g.destroyed = true;
				foreach (Component c in g.components) c.destroyed = true;
			}
			objects.Clear();
			invokes.Clear();
			routines.Clear();
			messages.Clear();
			mouseTarget = null;
		}

		static List<MonoBehaviour> Behaviours () {
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject g in objects.ToArray()) {
				if (!g.activeInHierarchy) continue;
				foreach (Component c in g.components.ToArray()) if (c is MonoBehaviour && !c.destroyed) list.Add((MonoBehaviour)c);
			}
			return list;
		}

		internal static void AwakeAll () {
			if (building) return;
			foreach (MonoBehaviour b in Behaviours()) {
				if (b.awoken) continue;
				b.awoken = true;
				Call(b, "Awake");
			}
		}

		static void StartAll () {
			for (int pass = 0; pass < 10; pass++) {
				List<MonoBehaviour> waiting = Behaviours().FindAll(b => b.awoken && !b.started && b.enabled);
				if (waiting.Count == 0) return;
				foreach (MonoBehaviour b in waiting) {
					if (b.started || !b.enabled || !b.gameObject.activeInHierarchy) continue;
					b.started = true;
					Call(b, "Start");
				}
			}
		}

		static void CallAll (string method) {
			foreach (MonoBehaviour b in Behaviours()) {
				if (b.started && b.enabled && !b.destroyed && b.gameObject.activeInHierarchy) Call(b, method);
			}
		}

		internal static void Send (GameObject target, string method, object argument) {
			foreach (Component c in target.components.ToArray()) {
				if (c is MonoBehaviour && !c.destroyed) Call((MonoBehaviour)c, method, argument);
			}
		}

		/// <summary>Calls the behaviour's method of that name, private or not; an exception is logged, as the engine does.</summary>
		static void Call (MonoBehaviour b, string method, object argument = null) {
			string key = b.GetType().FullName + "." + method;
			MethodInfo m;
			if (!methods.TryGetValue(key, out m)) {
				for (Type t = b.GetType(); m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType) {
					m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(x => x.Name == method && x.GetParameters().Length <= 1);
				}
				methods[key] = m;
			}
			if (m == null) return;
			try {
				object result = m.Invoke(b, m.GetParameters().Length == 0 ? null : new object[] { argument });
				if (result is IEnumerator) StartCoroutine(b, (IEnumerator)result);
			} catch (TargetInvocationException e) {
				Exception inner = e.InnerException;
				Log("error: " + b.GetType().Name + "." + method + ": " + inner.GetType().Name + ": " + inner.Message);
			}
		}

		internal static void Invoke (MonoBehaviour owner, string method, float delay) {
			Coroutine i = new Coroutine();
			i.owner = owner;
			i.method = method;
			i.until = Time.time + delay;
			invokes.Add(i);
		}

		internal static Coroutine StartCoroutine (MonoBehaviour owner, IEnumerator routine) {
			Coroutine r = new Coroutine();
			r.owner = owner;
			r.routine = routine;
			if (Step(r)) routines.Add(r);
			return r;
		}

		/// <summary>Runs the routine to its next yield; false once it has ended.</summary>
		static bool Step (Coroutine r) {
			try {
				if (!r.routine.MoveNext()) return false;
			} catch (Exception e) {
				Log("error: " + r.owner.GetType().Name + " coroutine: " + e.GetType().Name + ": " + e.Message);
				return false;
			}
			WaitForSeconds wait = r.routine.Current as WaitForSeconds;
			// Any yielded value other than WaitForSeconds resumes after one frame here, a nested
			// coroutine included; Unity waits for a yielded Coroutine to finish first.
			r.until = Time.time + (wait == null ? 0 : wait.seconds);
			r.frame = Time.frameCount;
			return true;
		}

		/// <summary>The active GUITexture under the point that lies in front (largest z; the later one on a tie).</summary>
		static GUITexture Topmost (Vector2 point) {
			GUITexture top = null;
			foreach (GameObject g in objects.ToArray()) {
				GUITexture t = g.GetComponent<GUITexture>();
				if (t == null || !t.enabled || !g.activeInHierarchy || !t.GetScreenRect().Contains(point)) continue;
				if (top == null || g.transform.position.z >= top.transform.position.z) top = t;
			}
			return top;
		}

		internal static bool Button (Rect rect, string text) {
			drawnButtons.Add(new KeyValuePair<Rect, string>(rect, text));
			Vector2 p = Input.mousePosition;
			return Input.up && rect.Contains(new Vector2(p.x, Screen.height - p.y));
		}

		internal static void Label (Rect rect, string text) {
			drawnLabels.Add(new KeyValuePair<Rect, string>(rect, text));
		}

		/// <summary>A copy of the prefab's hierarchy, named NAME(Clone), its references pointing into the copy.</summary>
		internal static Object Copy (Object original) {
			GameObject prefab = original as GameObject;
			// Anything but a GameObject is returned as it is, without a copy; Unity's Instantiate
			// copies other objects too.
			if (prefab == null) return original;
			Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			bool was = building;
			building = true;
			GameObject copy = CopyTree(prefab.transform, null, map).gameObject;
			copy.name = prefab.name + "(Clone)";
			foreach (KeyValuePair<object, object> pair in map.ToArray()) {
				if (pair.Value is Component && !(pair.Value is Transform)) CopyFields(pair.Value, map);
			}
			building = was;
			AwakeAll();
			return copy;
		}

		static Transform CopyTree (Transform t, Transform parent, Dictionary<object, object> map) {
			GameObject g = new GameObject(t.gameObject.name);
			g.tag = t.gameObject.tag;
			g.SetActive(t.gameObject.activeSelf);
			map[t.gameObject] = g;
			map[t] = g.transform;
			g.transform.localPosition = t.localPosition;
			g.transform.localRotation = t.localRotation;
			g.transform.localScale = t.localScale;
			g.transform.parent = parent;
			foreach (Component c in t.gameObject.components) {
				if (c is Transform) continue;
				// MemberwiseClone copies every field, private ones included. Unity's Instantiate
				// copies only serialized fields, so there a private unserialized field starts from
				// its initializer.
				Component n = (Component)Clone(c);
				n.gameObject = g;
				map[c] = n;
				g.components.Add(n);
			}
			foreach (Transform child in t.children) CopyTree(child, g.transform, map);
			return g.transform;
		}

		static object Clone (object o) {
			return typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(o, null);
		}

		static void CopyFields (object o, Dictionary<object, object> map) {
			for (Type t = o.GetType(); t != null && t != typeof(Component); t = t.BaseType) {
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					if (f.FieldType.IsValueType || f.FieldType == typeof(string)) continue;
					f.SetValue(o, Remap(f.GetValue(o), map));
				}
			}
		}

		static object Remap (object value, Dictionary<object, object> map) {
			object mapped;
			if (value == null) return null;
			if (map.TryGetValue(value, out mapped)) return mapped;
			if (value is Array) {
				Array a = (Array)((Array)value).Clone();
				for (int i = 0; i < a.Length; i++) a.SetValue(Remap(a.GetValue(i), map), i);
				return a;
			}
			if (value is Object || value is string || value.GetType().IsValueType || !value.GetType().IsSerializable) return value;
			object copy = Clone(value);
			map[value] = copy;
			CopyFields(copy, map);
			return copy;
		}
	}
}
