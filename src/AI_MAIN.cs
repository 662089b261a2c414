using System;
using UnityEngine;
using System.Collections;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[Serializable]
public class AI_MAIN : MonoBehaviour {
	private bool endLevel;
	private bool pause;
	public bool dead;
	public int max_zombie = 4;
	public int zombie;
	public GameObject joystick_object;
	public AnimationController_1 script_gun;
	public GUISkin helth_skin;
	public GUISkin menu_skin;
	public GUISkin GFV_skin;
	public GameObject[] inst_objects;
	public GameObject instantZombie;
	public float rate;
	public float next;
	public GameObject main_camera_object;
	public PauseMenu pause_script;
	public GameObject trigger_finish_object;
	public al trigger_finish_script;
	public object old_object;
	public int bullet_info;
	public int ammo_info;
	public bool player_die;
	public float w;
	public float h;
	public float k;

	/// <summary>
	/// Objects named Player, camera and trigger_finish must exist with their components, or Start
	/// throws.
	/// </summary>
	public void Start () {
		k = Screen.height * 0.08f;
		w = Screen.width * 0.125f / 100;
		h = Screen.height * 0.208f / 100;
		AdMobPlugin.HideBannerView();
		joystick_object = GameObject.Find("Player");
		script_gun = (AnimationController_1)joystick_object.GetComponent(typeof(AnimationController_1));
		main_camera_object = GameObject.Find("camera");
		pause_script = (PauseMenu)main_camera_object.GetComponent(typeof(PauseMenu));
		inst_objects = GameObject.FindGameObjectsWithTag("instantZombie");
		trigger_finish_object = GameObject.Find("trigger_finish");
		trigger_finish_script = (al)trigger_finish_object.GetComponent(typeof(al));
	}

	public void OnGUI () {
		if (pause) {
			GUI.skin = helth_skin;
			helth_skin.label.fontSize = (int)k;
			GUI.Label(new Rect(Screen.width / 2 - Screen.width * 0.15f, Screen.height * 0.02f, Screen.width * 0.3f, Screen.height * 0.133f), "pause");
		} else {
			GUI.skin = helth_skin;
			helth_skin.label.fontSize = (int)k;
			if (!dead) {
				// Health above 50 is shown green, 21 to 50 yellow, and 20 or below red.
				if (script_gun.life > 50) {
					helth_skin.label.normal.textColor = Color.green;
				}
				if (script_gun.life <= 50) {
					helth_skin.label.normal.textColor = Color.yellow;
				}
				if (script_gun.life <= 20) {
					helth_skin.label.normal.textColor = Color.red;
				}
				GUI.Label(new Rect(Screen.width / 2 - Screen.width * 0.15f, Screen.height * 0.02f, Screen.width * 0.3f, Screen.height * 0.133f), (("") + script_gun.life));
			} else {
				GUI.Label(new Rect(Screen.width / 2 - Screen.width * 0.25f, Screen.height * 0.02f, Screen.width * 0.5f, Screen.height * 0.133f), "you  dead");
				AdMobPlugin.ShowBannerView();
			}
		}
		if (dead) {
			GUI.skin = menu_skin;
			menu_skin.button.fontSize = (int)k;
			if (GUI.Button(new Rect(Screen.width / 2 - 300 * w, Screen.height / 2 - 120 * h, 600 * w, 60 * h), "remove ads")) {
				Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.game");
			}
			if (GUI.Button(new Rect(Screen.width / 2 - 100 * w, Screen.height / 2 - 60 * h, 200 * w, 60 * h), "replay")) {
				Application.LoadLevel(Application.loadedLevel);
			}
			if (GUI.Button(new Rect(Screen.width / 2 - 125 * w, Screen.height / 2, 250 * w, 60 * h), "main menu")) {
				Application.LoadLevel("menu");
			}
			if (GUI.Button(new Rect(Screen.width / 2 - 100 * w, Screen.height / 2 + 60 * h, 200 * w, 60 * h), "exit")) {
				Application.Quit();
			}
		}
	}

	/// <summary>
	/// pause mirrors the zero time scale that PauseMenu sets.
	/// </summary>
	public void Update () {
		if (Time.timeScale == 0) {
			pause = true;
		} else {
			pause = false;
		}
		// This runs on every frame while dead, repeating the tag lookups and messages. SendMessage
		// with default options expects each tagged object to have a PlayerDead receiver.
		if (dead) {
			player_die = true;
			GameObject[] men_array = GameObject.FindGameObjectsWithTag("men");
			GameObject[] wom_array = GameObject.FindGameObjectsWithTag("wom");
			var men_count = 0;
			while (men_count < men_array.get_length()) {
				men_array[men_count].SendMessage("PlayerDead");
				men_count++;
			}
			var wom_count = 0;
			while (wom_count < wom_array.get_length()) {
				wom_array[wom_count].SendMessage("PlayerDead");
				wom_count++;
			}
			GameObject t_GUIPlayer = GameObject.Find("GUIPLayer");
			if (t_GUIPlayer) {
				t_GUIPlayer.SetActive(false);
			}
			GameObject t_WEAPON = GameObject.Find("WEAPON");
			GameObject t_weapon_camera = GameObject.Find("weapon_camera");
			UnityEngine.Object.Destroy(t_WEAPON);
			UnityEngine.Object.Destroy(t_weapon_camera);
		} else if (endLevel) {
			if (trigger_finish_script.last_level) {
				Application.LoadLevel("menu");
				AdMobPlugin.ShowBannerView();
			} else {
				// The next level is the current build index plus one. From index 3 it stores 4,
				// then loads the load_level scene.
				var number = Application.loadedLevel;
				number++;
				PlayerPrefs.SetInt("level", number);
				Application.LoadLevel("load_level");
			}
		} else {
			// A new coroutine starts each frame. They share zombie and none yields between the
			// check and the increment, so the count never exceeds max_zombie.
			StartCoroutine(SpawnZombies());
		}
	}

	public void Surv_mode () {
		if (zombie < max_zombie && Time.time > next) {
			// The int overload excludes the maximum, so rate is always 1 second.
			rate = UnityEngine.Random.Range(1, 2);
			next = Time.time + rate;
			var number = UnityEngine.Random.Range(0, inst_objects.get_length());
			instantZombie = inst_objects[number];
			// Drawing the same spawn point as last time skips this spawn. old_object remembers the
			// last point used.
			if (RuntimeServices.EqualityOperator(instantZombie, old_object)) {
				return;
			}
			old_object = instantZombie;
			// Spawn points without an InstantZombie receiver raise no error, but zombie still
			// counts the spawn.
			instantZombie.SendMessageUpwards("InstantZombie", SendMessageOptions.DontRequireReceiver);
			zombie++;
		}
	}

	public IEnumerator SpawnZombies () {
		while (zombie < max_zombie) {
			var number = UnityEngine.Random.Range(0, inst_objects.get_length());
			instantZombie = inst_objects[number];
			if (RuntimeServices.EqualityOperator(instantZombie, old_object)) {
				// A repeated point ends this coroutine, and the next Update starts another.
				yield break;
			}
			old_object = instantZombie;
			instantZombie.SendMessageUpwards("InstantZombie", SendMessageOptions.DontRequireReceiver);
			zombie++;
			yield return new WaitForSeconds(1f);
		}
	}

	/// <summary>
	/// The next Update loads the menu or the next level.
	/// </summary>
	public void EndLevel () {
		endLevel = true;
	}
}
