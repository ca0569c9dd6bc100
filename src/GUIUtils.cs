using UnityEngine;

public class GUIUtils {
	/// <summary>
	/// Finds the named GUITexture and sizes its pixelInset as buttoncalculations does: its authored
	/// size scaled by Screen.width/1280 on both axes, at 0,0.
	/// </summary>
	public static GUITexture FindAndFit (string name) {
		GUITexture texture = GameObject.Find(name).GetComponent<GUITexture>();
		Rect inset = texture.pixelInset;
		texture.pixelInset = new Rect(0, 0, Screen.width * inset.width / 1280, Screen.width * inset.height / 1280);
		return texture;
	}
}
