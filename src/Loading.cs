using UnityEngine;

/// <summary>
/// Script of the Loading scene. Callers set levelName before they load this scene, and Start
/// loads it.
/// </summary>
public class Loading : MonoBehaviour {
	public static string levelName;

	void Start () {
		Application.LoadLevel(levelName);
	}
}
