/*
 * Draws a full-screen texture over the view while the game is paused and unpauses it when Escape
 * is held.
 */
using System;
using UnityEngine;

[Serializable]
public class help_script : MonoBehaviour {
	public Texture aTexture;
	public GUISkin gui_gui;

	public virtual void Start () {
	}

	public virtual void Update () {
	}

	public virtual void OnGUI () {
		// A timeScale of zero counts as paused, so the overlay appears only then.
		if (Time.timeScale == 0) {
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), aTexture, ScaleMode.StretchToFill, true, 1f);
			
			if (Input.GetKey("escape")){
				Time.timeScale = 1f;
			}
		}
	}

	public virtual void Main () {
	}
}
