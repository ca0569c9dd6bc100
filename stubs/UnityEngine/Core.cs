// Stand-in of the engine's object model: Object, GameObject, Component, Transform and MonoBehaviour.
// The player loop that runs them is in PlayerLoop.cs.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		string objectName;
		internal bool destroyed;
		public virtual string name { get { return objectName; } set { objectName = value; } }
		/// <summary>False when null or destroyed, as the engine's objects compare.</summary>
		public static implicit operator bool (Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
		/// <summary>A prefab becomes a fresh copy of its whole hierarchy in the scene, awake at once.</summary>
		public static Object Instantiate (Object original) { return PlayerLoop.Copy(original); }
		public override string ToString () { return name; }
	}

	public sealed class GameObject : Object {
		public string tag = "Untagged";
		public Transform transform;
		internal List<Component> components = new List<Component>();
		bool active = true;

		public GameObject (string name) {
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
			components.Add(transform);
			PlayerLoop.objects.Add(this);
		}
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy {
			get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}
		public void SetActive (bool value) {
			bool was = activeInHierarchy;
			active = value;
			if (!was && activeInHierarchy) PlayerLoop.AwakeAll();
		}
		public T GetComponent<T> () where T : class {
			foreach (Component c in components) if (c is T && !c.destroyed) return c as T;
			return null;
		}
		public T[] GetComponents<T> () where T : class {
			return components.Where(c => c is T && !c.destroyed).Cast<T>().ToArray();
		}
		public T AddComponent<T> () where T : Component, new() {
			T c = new T();
			c.gameObject = this;
			// Public fields of serializable classes start as new instances, as the serializer fills them.
			foreach (FieldInfo f in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance)) {
				if (f.FieldType.IsClass && f.FieldType.IsSerializable && !typeof(Object).IsAssignableFrom(f.FieldType) && f.FieldType.GetConstructor(System.Type.EmptyTypes) != null && f.GetValue(c) == null) {
					f.SetValue(c, System.Activator.CreateInstance(f.FieldType));
				}
			}
			components.Add(c);
			PlayerLoop.AwakeAll();
			return c;
		}
		public void SendMessage (string methodName) { PlayerLoop.Send(this, methodName, null); }
		/// <summary>The first active object of that name, or null.</summary>
		public static GameObject Find (string name) {
			foreach (GameObject g in PlayerLoop.objects.ToArray()) if (g.name == name && g.activeInHierarchy) return g;
			return null;
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public T GetComponent<T> () where T : class { return gameObject.GetComponent<T>(); }
	}

	public class Transform : Component {
		Transform parentTransform;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Transform parent {
			get { return parentTransform; }
			set {
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
			}
		}
		/// <summary>The parent's position plus the parent's rotation times the local position.</summary>
		public Vector3 position {
			get { return parent == null ? localPosition : parent.position + parent.rotation * localPosition; }
			set { localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position); }
		}
		public Quaternion rotation {
			get { return parent == null ? localRotation : parent.rotation * localRotation; }
			set { localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value; }
		}
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } }
		public void LookAt (Transform target) {
			rotation = Quaternion.LookRotation(target.position - position, Vector3.up);
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken, started;
		public static void print (object message) { Debug.Log(message); }
		/// <summary>Calls the method of that name after the given seconds of scaled time.</summary>
		public void Invoke (string methodName, float time) { PlayerLoop.Invoke(this, methodName, time); }
		/// <summary>Runs the routine to its first yield now, then on from frame to frame.</summary>
		public Coroutine StartCoroutine (IEnumerator routine) { return PlayerLoop.StartCoroutine(this, routine); }
	}

	public class Coroutine {
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal string method;
		internal float until;
		internal int frame;
	}

	public class WaitForSeconds {
		internal float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}
}
