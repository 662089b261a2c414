/*
 * Draws a texture centred on the screen; the rect is fixed in Start, so later screen size changes
 * are not followed.
 */
using System;
using UnityEngine;

[Serializable]
public class Crosshair : MonoBehaviour {
	public Texture2D crosshairTexture;
	public Rect position;

	public void Start () {
		position = new UnityEngine.Rect((Screen.width - crosshairTexture.width) / 2, (Screen.height - crosshairTexture.height) / 2, crosshairTexture.width, crosshairTexture.height);
	}

	public void OnGUI () {
		GUI.DrawTexture(position, crosshairTexture);
	}
}
