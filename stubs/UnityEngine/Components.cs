// Stand-in of the engine's components and assets: GUI, GUITexture, textures, fonts, sprites, camera,
// physics (not simulated: the bodies and wheels hold what the scripts or the host set), audio (logged)
// and the Android bridge (calls recorded; starting an activity is logged).
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public class Texture : Object { }

	public class Texture2D : Texture { }

	public class Font : Object { }

	public class Sprite : Object { }

	public class SpriteRenderer : Component {
		public Sprite sprite;
	}

	public class GUITexture : Behaviour {
		public Texture texture;
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		public Rect pixelInset;
		/// <summary>Where it is drawn, in pixels from the bottom left: its viewport position, inset and scale.</summary>
		public Rect GetScreenRect () {
			Vector3 p = transform.position, s = transform.localScale;
			return new Rect(p.x * Screen.width + pixelInset.x - s.x * Screen.width / 2,
				p.y * Screen.height + pixelInset.y - s.y * Screen.height / 2,
				pixelInset.width + s.x * Screen.width,
				pixelInset.height + s.y * Screen.height);
		}
	}

	[Serializable]
	public class GUIStyleState {
		public Color textColor;
	}

	[Serializable]
	public class RectOffset {
		public int left, right, top, bottom;
		public RectOffset () { }
		public RectOffset (int left, int right, int top, int bottom) { this.left = left; this.right = right; this.top = top; this.bottom = bottom; }
	}

	[Serializable]
	public class GUIStyle {
		public Font font;
		public int fontSize;
		public GUIStyleState normal = new GUIStyleState();
		public RectOffset padding = new RectOffset();
	}

	/// <summary>Immediate-mode GUI with its origin at the top left; a button is true on the frame a click is released inside it.</summary>
	public static class GUI {
		public static Matrix4x4 matrix = Matrix4x4.identity;
		public static bool Button (Rect position, string text) { return PlayerLoop.Button(position, text); }
		public static bool Button (Rect position, Texture image, GUIStyle style) { return PlayerLoop.Button(position, image ? image.name : ""); }
		public static void Label (Rect position, string text) { PlayerLoop.Label(position, text); }
		public static void Label (Rect position, string text, GUIStyle style) { PlayerLoop.Label(position, text); }
		public static void DrawTexture (Rect position, Texture image) { }
	}

	public static class GUIUtility {
		public static void RotateAroundPivot (float angle, Vector2 pivot) {
			Matrix4x4 to = Matrix4x4.identity, back = Matrix4x4.identity, turn = Matrix4x4.identity;
			to.m03 = pivot.x; to.m13 = pivot.y;
			back.m03 = -pivot.x; back.m13 = -pivot.y;
			float c = (float)Math.Cos(angle * Mathf.Deg2Rad), s = (float)Math.Sin(angle * Mathf.Deg2Rad);
			turn.m00 = c; turn.m01 = -s; turn.m10 = s; turn.m11 = c;
			GUI.matrix = to * turn * back * GUI.matrix;
		}
	}

	public class Camera : Behaviour {
		public float fieldOfView = 60;
	}

	public class Rigidbody : Component {
		public float drag;
		public bool isKinematic;
	}

	public class Collider : Component { }

	/// <summary>A wheel's state: what the scripts set, and its rpm as the physics (or the host) gives it.</summary>
	public class WheelCollider : Collider {
		public float motorTorque;
		public float brakeTorque;
		public float steerAngle;
		public float rpm;
	}

	public class Collision {
		public GameObject gameObject;
	}

	public class AudioSource : Behaviour {
		public bool isPlaying;
		public void Play () {
			isPlaying = true;
			PlayerLoop.Log("audio: " + name + " plays");
		}
	}

	public class AudioListener : Behaviour {
		public static float volume = 1;
	}

	/// <summary>A Java object of the Android bridge: it records the calls made on it; starting an activity logs the intent.</summary>
	public class AndroidJavaObject {
		protected string className;
		List<string> calls = new List<string>();

		public AndroidJavaObject (string className, params object[] args) { this.className = className; }
		public void Call (string methodName, params object[] args) {
			if (methodName == "startActivity") PlayerLoop.Log("intent: " + className + ".startActivity " + args[0]);
		}
		public ReturnType Call<ReturnType> (string methodName, params object[] args) {
			calls.Add(methodName + "(" + string.Join(", ", args) + ")");
			return (ReturnType)(object)this;
		}
		/// <summary>A static field: the Java value is only on the device, so a string is the field's own name.</summary>
		public FieldType GetStatic<FieldType> (string fieldName) {
			if (typeof(FieldType) == typeof(string)) return (FieldType)(object)fieldName;
			return (FieldType)(object)new AndroidJavaObject(className + "." + fieldName);
		}
		public override string ToString () { return className + " " + string.Join(" ", calls); }
	}

	public class AndroidJavaClass : AndroidJavaObject {
		public AndroidJavaClass (string className) : base(className) { }
	}
}
