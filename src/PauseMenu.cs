using System;
using UnityEngine;

[Serializable]
public class PauseMenu : MonoBehaviour {
	public GameObject joystick_object;
	public AnimationController_1 script_gun;
	public GameObject GUIPlayer;
	public string mainMenuSceneName;
	private bool pauseEnabled;
	public GUISkin menu_skin;
	public float w;
	public float h;
	public float k;

	public void Start () {
		k = Screen.height * 0.08f;
		// Sizes are scaled by the screen size. On a 1920-wide screen w is 2.4, so a 500 * w button
		// is 1200 pixels wide.
		w = Screen.width * 0.125f / 100;
		h = Screen.height * 0.208f / 100;
		pauseEnabled = false;
		Time.timeScale = 1;
		AudioListener.volume = 1;
		// joystick_object must be assigned and carry AnimationController_1.
		script_gun = (AnimationController_1)joystick_object.GetComponent(typeof(AnimationController_1));
		GUIPlayer = GameObject.Find("GUIPLayer");
	}

	public void Update () {
		// GetKey is true on every frame the key is held. The menu is never opened after the player
		// has died.
		if (Input.GetKey("escape")) {
			if (script_gun.ai_main_script.player_die) {
				return;
			}
			AdMobPlugin.ShowBannerView();
			script_gun.enabled = false;
			pauseEnabled = true;
			GUIPlayer.SetActive(false);
			AudioListener.pause = true;
			// A time scale of 0 also makes AI_MAIN show its pause label.
			Time.timeScale = 0;
		}
	}

	public void OnGUI () {
		GUI.skin = menu_skin;
		menu_skin.button.fontSize = (int)k;
		if (pauseEnabled) {
			if (GUI.Button(new Rect(Screen.width / 2 - 250 * w, Screen.height / 2 - 150 * h, 500 * w, 60 * h), "remove ads")) {
				Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.game");
			}
			if (GUI.Button(new Rect(Screen.width / 2 - 150 * w, Screen.height / 2 - 90 * h, 300 * w, 60 * h), "main menu")) {
				AdMobPlugin.ShowBannerView();
				Time.timeScale = 1;
				AudioListener.pause = false;
				Application.LoadLevel("menu");
			}
			if (GUI.Button(new Rect(Screen.width / 2 - 100 * w, Screen.height / 2 - 30 * h, 200 * w, 60 * h), "resume")) {
				AdMobPlugin.HideBannerView();
				script_gun.enabled = true;
				GUIPlayer.SetActive(true);
				pauseEnabled = false;
				Time.timeScale = 1;
				AudioListener.pause = false;
			}
			if (GUI.Button(new Rect(Screen.width / 2 - 100 * w, Screen.height / 2 + 30 * h, 200 * w, 60 * h), "replay")) {
				// Start sets the time scale back to 1 when the reloaded scene begins.
				Application.LoadLevel(Application.loadedLevel);
				AudioListener.pause = false;
			}
			if (GUI.Button(new Rect(Screen.width / 2 - 100 * w, Screen.height / 2 + 90 * h, 200 * w, 60 * h), "exit")) {
				Application.Quit();
			}
		}
	}
}
