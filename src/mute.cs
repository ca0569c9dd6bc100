using UnityEngine;

/// <summary>
/// Script of the "mute" buttons of the settings and pause screens. A tap on its own GUITexture
/// toggles mute1 and the listener's volume (0 muted, 1 not).
/// </summary>
public class mute : MonoBehaviour {
	public static bool mute1;

	void OnMouseDown () {
		mute1 = !mute1;
		if (mute1) {
			AudioListener.volume = 0;
		} else {
			AudioListener.volume = 1;
		}
	}
}
