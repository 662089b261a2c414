/*
 * Drives the player's weapon: Start finds the player and the on-screen fire button, then
 * SelectWeapon activates one child weapon and caches its MachineGun script. OnGUI reads that
 * script to draw ammo counts, and Update sends input to Windows (held Fire1) or Mobile (touches on
 * the fire button). Both input paths skip firing while the gun is selecting or being put away.
 */
using System;

using UnityEngine;

[Serializable]
public class Player_Fire: MonoBehaviour {
	
	/// <summary>
	/// Holds a boxed bool: set true when a touch hits the fire button, false when a touch ends.
	/// </summary>
	public object canFire;
	
	public GUISkin menu_skin;
	public GameObject button_fire_object;
	public GUITexture button_fire;
	public GameObject gun;
	public MachineGun machine_gun_script;
	
	public bool mobile;
	
	//Текущее оружие
	public int current_weapon = 2;
	public float k;
	public Vector2 button_position;
	public GameObject player;
	public AnimationController_1 playerScript;
	public void Awake () { }
	
	public void Start () {
		
		player = GameObject.Find("Player");
		playerScript = (player.GetComponent(typeof(AnimationController_1)) as AnimationController_1);
		
		button_fire_object = GameObject.Find("Fire");
		button_fire = (button_fire_object.GetComponent(typeof(GUITexture)) as GUITexture);
		button_position = button_fire.transform.position;
		
		// Font size is 8% of screen height, e.g. 1080 px gives 86.4, cut to 86 in OnGUI.
		k = (Screen.height * 0.08f);
		
		SelectWeapon(current_weapon);
	}

	public void OnGUI () {
		GUI.skin = menu_skin;
		menu_skin.label.fontSize = (int)k;
		GUI.Label(new Rect((Screen.width * 0.11f), (Screen.height * 0.02f), (Screen.width * 0.1f), (Screen.height * 0.133f)), (string.Empty + machine_gun_script.bulletsLeft));
		// The pistol shows no clip count.
		if (!(machine_gun_script.pistol))
			GUI.Label(new Rect((Screen.width * 0.11f), (Screen.height * 0.17f), (Screen.width * 0.1f), (Screen.height * 0.133f)), (string.Empty + machine_gun_script.clips));
	}

	public void Update () {
		if (mobile)
			Mobile();
		else
			Windows();
	}

	public void GetWeaponMobile () {
		if (machine_gun_script.select || (machine_gun_script.putaway || machine_gun_script.is_reload))
			return;
		
		gun.BroadcastMessage("PutAway");
	}
	
	/// <summary>
	/// Index is a child position: with four children, index 2 activates only the third child and
	/// deactivates the rest.
	/// </summary>
	public void SelectWeapon ( int index ) {
		int i = 0;
		while (i < transform.childCount) {
			if (i == index)
				transform.GetChild(i).gameObject.SetActive(true);
			else
				transform.GetChild(i).gameObject.SetActive(false);
			i++;
		}
		gun = GameObject.FindWithTag("gun");
		playerScript.gun = gun;
		machine_gun_script = (gun.GetComponent(typeof(MachineGun)) as MachineGun);
		// One-shot animations play once; move and idle sit on layer -1 so the other clips override
		// them.
		gun.animation["fire"].wrapMode = WrapMode.Once;
		gun.animation["reload"].wrapMode = WrapMode.Once;
		gun.animation["select"].wrapMode = WrapMode.Once;
		gun.animation["putaway"].wrapMode = WrapMode.Once;
		gun.animation["move"].layer = -1;
		gun.animation["idle"].layer = -1;
		StartCoroutine(machine_gun_script.Select());
	}

	public void Windows () {
		if (Input.GetButton("Fire1")) {
			if (machine_gun_script.select || machine_gun_script.putaway)
				return;
			
			gun.BroadcastMessage("Fire");
		}
	}

	public void Mobile () {
		int i = 0;
		Touch[] touches = Input.touches;
		while (i < touches.Length) {
			if (((touches[i].phase == TouchPhase.Began) || (touches[i].phase == TouchPhase.Stationary))) {
				if (button_fire.HitTest(touches[i].position)) {
					if (machine_gun_script.select || machine_gun_script.putaway)
						return;
					
					canFire = true;
				}
			}
			// Any stationary or moving touch fires once canFire is set, even if that touch is not
			// on the button.
			if ((((touches[i].phase == TouchPhase.Stationary) || (touches[i].phase == TouchPhase.Moved)) && (canFire is bool && (bool)canFire)))
				gun.BroadcastMessage("Fire");
			
			if ((touches[i].phase == TouchPhase.Ended))
				canFire = false;
			i++;
		}
	}
}
