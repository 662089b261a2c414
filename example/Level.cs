/*
 * Level builds both game levels in code: last is false for "first" and true for "second". The flag
 * is copied into al.last_level and, negated, into main_trigger_js.single. The helpers above it
 * wrap the stub components: audio clip arrays, an Animation with named clips, an AudioSource, a
 * two-bone chain, prefabs and timed effects. Level builds its prefabs first because later objects
 * hold references to them: zombies take the ragdoll, spawn points take the zombies, and the quest
 * takes the boxes. After the prefabs come the player, the HUD, the corridor and the spawns.
 */
using System;
using UnityEngine;

// The level: a straight corridor ahead of the player (+z) with, in turn, ammo, key, fuse,
// main_quest, the three boxes and the finish; the zombies' spawn points lie ahead, off to the sides.
public static partial class Scenes {
	/// <summary>
	/// One AudioClip per name, in the given order.
	/// </summary>
	static AudioClip[] Clips (params string[] names) { return Array.ConvertAll(names, n => new AudioClip(n)); }

	/// <summary>
	/// The names are split on spaces, and every clip gets the same length. "walk_fast punch crawl
	/// stand zombie_hit idle" with length 1 gives six one-second clips, each registered under its
	/// own name.
	/// </summary>
	static Animation Clips (GameObject o, string names, float length = 0.5f) {
		Animation animation = Add<Animation>(o);
		foreach (string name in names.Split(' ')) animation.AddClip(new AnimationClip(name, length), name);
		return animation;
	}

	/// <summary>
	/// The clip is optional; without one the source starts empty.
	/// </summary>
	static AudioSource Sound (GameObject o, string clip = null) {
		AudioSource source = Add<AudioSource>(o);
		if (clip != null) source.clip = new AudioClip(clip);
		return source;
	}

	static void Bones (GameObject o) {
		// Adds a Hips child one unit above o, with a Spine child 0.3 above Hips. The ragdoll, both
		// zombies and the corpse all receive this chain.
		Make("mixamorig:Spine", Make("mixamorig:Hips", o.transform, 0, 1, 0).transform, 0, 0.3f, 0);
	}

	static GameObject Prefab (GameObject o) {
		// MakePrefab flags the object and then drops every prefab from Engine.objects. A prefab
		// therefore gets no frames and cannot be found by Host.Find.
		Engine.MakePrefab(o);
		return o;
	}

	static GameObject Effect (string name, float timeOut) {
		GameObject o = Make(name);
		// Blood and sparks get a timeOut of 0.5 and floor blood gets 10.
		Add<TimedObjectDestructor>(o).timeOut = timeOut;
		return Prefab(o);
	}

	static GameObject Zombie (string tag, Transform ragdoll) {
		// The tag doubles as the name, "men" or "wom".
		GameObject o = Make(tag, tag: tag);
		// Both zombie kinds receive the same ragdoll prefab as die_zombie.
		AI_script ai = Add<AI_script>(o);
		ai.die_zombie = ragdoll;
		ai.zombie_hit = Clips("zombie_hit1", "zombie_hit2");
		Add<NavMeshAgent>(o);
		Clips(o, "walk_fast punch crawl stand zombie_hit idle", 1);
		Sound(o);
		// Three colliders: a 0.4 sphere on the root, a 0.5 body sphere at 1.2 tagged "zombie", and
		// a 0.2 head sphere at 1.85 tagged "head". Each part is reached through its own tag.
		Sphere(o, 0.4f);
		Sphere(Make("body", o.transform, 0, 1.2f, 0, "zombie"), 0.5f);
		Sphere(Make("head", o.transform, 0, 1.85f, 0, "head"), 0.2f);
		Bones(o);
		return Prefab(o);
	}

	static GameObject Box (Transform parent, string name, float z, int index, bool fake) {
		// Placed 1.5 to the right at depth z under the parent, and tagged "powbox".
		GameObject box = Make(name, parent, 1.5f, 0, z, "powbox");
		on_off_script script = Add<on_off_script>(box);
		script.index = index;
		script.fake_on = fake;
		script.on_off_sound = new AudioClip("switch");
		Sphere(box, 1.5f, true);
		Add<trigger_quest_object>(box);
		Sound(box);
		// The name must start with three characters that get cut off: "box1" gives "lamp1".
		GameObject lamp = Make("lamp" + name.Substring(3), box.transform, 0, 1, 0);
		Add<set_main_color>(lamp);
		Paint(lamp);
		GameObject blood = Make("blood_int", box.transform, 0, 0.5f, 0);
		// The blood marks start with their renderer switched off.
		Paint(blood, false);
		select_blood_int marks = Add<select_blood_int>(blood);
		marks.int_material = new Material();
		marks.int_textures = new[] { Blank() };
		return box;
	}

	static GameObject QuestObject (string name, Transform parent, float z) {
		GameObject o = Make(name, parent, 1.5f, 0, z, "quest_object");
		// A trigger sphere of radius 1.5, the same size as the boxes and main_quest use.
		Sphere(o, 1.5f, true);
		Paint(o);
		Add<trigger_quest_object>(o);
		return o;
	}

	static void Level (bool last) {
		// Prefabs.
		GameObject blood = Effect("blood", 0.5f), sparks = Effect("sparks", 0.5f), floorBlood = Effect("blood_floor", 10);
		GameObject ragdoll = Make("ragdoll");
		Destroy_RD rd = Add<Destroy_RD>(ragdoll);
		rd.is_rd = true;
		rd.die_sound = Clips("zombie_die1", "zombie_die2");
		rd.blood_floor = floorBlood;
		// The floor-blood spot sits 0.5 above the ragdoll's root.
		rd.position_blood = Make("position_blood", ragdoll.transform, 0, 0.5f, 0).transform;
		Add<add_force>(ragdoll);
		Add<Rigidbody>(ragdoll);
		Sound(ragdoll);
		Bones(ragdoll);
		Prefab(ragdoll);
		GameObject men = Zombie("men", ragdoll.transform), wom = Zombie("wom", ragdoll.transform);
		GameObject climb = Make("zombie_climb");
		// The climbing zombie refers to the "men" prefab.
		Add<zombie_climb>(climb).zombie = men.transform;
		Prefab(climb);
		GameObject ambientPrefab = Prefab(Make("ambient_sound"));
		// The AudioSource is added after the object becomes a prefab. The ambient object at the
		// end receives this prefab as its sound.
		Sound(ambientPrefab, "ambient2");

		// The player, its camera and weapons.
		GameObject player = Make("Player", tag: "Player");
		CharacterController controller = Add<CharacterController>(player);
		Sound(player);
		AnimationController_1 body = Add<AnimationController_1>(player);
		// The same CharacterController is handed to AnimationController_1.
		body.character = controller;
		body.rate = 1;
		body.damage_sound = Clips("player_hit1", "player_hit2");
		body.die = new AudioClip("player_die");
		my_MSP msp = Add<my_MSP>(player);
		msp.speed = 5;
		// This scene object is also named "blood" but, unlike the prefab of that name, it stays in
		// Engine.objects. Host.Find("blood") therefore returns this one.
		GameObject flash = Make("blood", player.transform, 0, 1.2f, 0.2f);
		Add<flash_blood>(flash);
		Paint(flash);
		// The camera sits at head height and is tagged MainCamera, so Camera.main, and with it
		// Host's screen projection, uses it.
		GameObject camera = Make("camera", player.transform, 0, 1.2f, 0, "MainCamera");
		Add<Camera>(camera);
		PauseMenu pause = Add<PauseMenu>(camera);
		pause.joystick_object = player;
		pause.menu_skin = Skin();
		pause.mainMenuSceneName = "menu";
		Add<shoot_ray>(camera);
		Add<ammo>(camera).qwe = new AudioClip("ammo_pickup");
		Add<quit_script>(camera);
		Sound(camera);
		Sphere(Make("weapon_indicator", camera.transform, 0.35f, 0.2f, 0.6f, "weapon_indicator"), 0.08f);
		GameObject weapon = Make("WEAPON", camera.transform);
		Player_Fire fire = Add<Player_Fire>(weapon);
		fire.mobile = true;
		fire.menu_skin = Skin();
		// my_MSP receives the WEAPON holder as AxeArms and the camera as PlayerCam.
		msp.AxeArms = weapon.transform;
		msp.PlayerCam = camera.transform;
		Make("arms", weapon.transform);
		foreach (string name in new[] { "1_pistol", "ingram_full", "shortgun" }) {
			GameObject gun = Make(name, weapon.transform, 0.2f, -0.2f, 0.4f, "gun");
			MachineGun script = Add<MachineGun>(gun);
			// The flags come from the names: only "1_pistol" is a pistol and only "shortgun" is a
			// shotgun, while "ingram_full" is neither.
			script.pistol = name == "1_pistol";
			script.shotgun = name == "shortgun";
			// Five clips at 0.5 seconds, reload at 1 second, then fire at 0.1 second.
			Clips(gun, "select putaway cock move idle").AddClip(new AnimationClip("reload", 1), "reload");
			gun.animation.AddClip(new AnimationClip("fire", 0.1f), "fire");
			Sound(gun);
			// The field assignments below depend on this order. Index 0 is the gun's own fire
			// sound, such as "ingram_full_fire".
			AudioClip[] sounds = Clips(name + "_fire", "cock", "reload", "dry_fire", "wall_ric", "barrel_ric");
			script.fire = sounds[0]; script.cock = sounds[1]; script.reload = sounds[2];
			script.dry_fire = sounds[3]; script.wall_ric = sounds[4]; script.barrel_ric = sounds[5];
			script.blood = blood;
			script.sparks = sparks;
			GameObject muzzle = Make("muzzle", gun.transform, 0, 0, 0.3f);
			// muzzleFlash holds the muzzle's Renderer, which Paint returns.
			script.muzzleFlash = Paint(muzzle);
			Add<flash_gun>(muzzle);
		}

		// The HUD and the level's managers.
		AI_MAIN main = Add<AI_MAIN>(Make("ai_main", tag: "ai_main"));
		main.helth_skin = Skin();
		main.menu_skin = Skin();
		main.GFV_skin = Skin();
		GameObject hud = Make("GUIPLayer");
		Make("weapon_camera");
		Add<Crosshair>(Make("Crosshair", hud.transform)).crosshairTexture = Blank();
		GameObject button = Make("Fire", hud.transform, 0.85f, 0.25f, 0);
		// The inset centres a 100-pixel square on the anchor 0.85, 0.25 of the screen.
		Add<GUITexture>(button).pixelInset = new Rect(-50, -50, 100, 100);
		button = Make("Action_button", hud.transform, 0.85f, 0.55f, 0);
		// Action_button keeps the default inset, so its screen rect has no size.
		Add<GUITexture>(button);
		Add<action_button>(button);
		Add<player_quest_script>(Make("player_quest_object")).skin = Skin();
		Make("floor");

		// The corridor.
		Sphere(Make("ammo", null, 1.2f, 1, 2.5f, "ammo"), 0.4f);
		Sphere(Make("barrel", null, -1.5f, 0.5f, 3, "barrel"), 0.5f);
		QuestObject("key", null, 6);
		QuestObject("fuse", null, 12);
		// Stands at z 42, after the three boxes; its trigger is added switched off further down.
		GameObject finish = Make("trigger_finish", null, 1.5f, 0, 42);
		GameObject boxes = Make("main_trigger");
		main_trigger_js trigger = Add<main_trigger_js>(boxes);
		trigger.trigger_finish = finish.transform;
		trigger.open_door_sound = new AudioClip("door_open");
		// single is set only on the first level.
		trigger.single = !last;
		Sound(boxes);
		GameObject target = Make("quest_target");
		Add<quest_target_script>(target).qwe = new AudioClip("target_on");
		Sound(target);
		// Under main_trigger at the origin, the boxes end up at z 24, 30 and 36, with indices 1, 2
		// and 0; box3 is the fake. quest_target is appended last, and main_quest_script receives
		// the array in this order.
		GameObject[] targets = { Box(boxes.transform, "box1", 24, 1, false), Box(boxes.transform, "box2", 30, 2, false), Box(boxes.transform, "box3", 36, 0, true), target };

		al end = Add<al>(finish);
		end.last_level = last;
		end.open_door_sound = new AudioClip("door_open");
		end.light_finish = Make("light_finish", finish.transform, 0, 2, 0);
		end.destroy_door = Make("door", finish.transform, 0, 1, 1);
		end.inst_door = Make("open_door", finish.transform, 0, 1, 1);
		Paint(end.light_finish);
		Paint(end.destroy_door);
		Paint(end.inst_door);
		// The finish's trigger sphere starts disabled.
		Sphere(finish, 1.5f, true).enabled = false;
		Sound(finish);
		GameObject quest = Make("main_quest", null, 1.5f, 0, 18);
		main_quest_script questScript = Add<main_quest_script>(quest);
		questScript.quest_end_sound = new AudioClip("quest_complete");
		Sphere(quest, 1.5f, true);
		Add<trigger_quest_object>(quest);
		Sound(quest);
		questScript.quest_target = targets;
		// The key and fuse copies on main_quest start hidden, while the generator is drawn.
		foreach (string part in new[] { "key", "fuse" }) Paint(Make(part, quest.transform, 0, 1, 0), false);
		Paint(Make("generator", quest.transform, 0, 1, 0));

		// A solid radius-1 sphere at z 50, beyond the finish.
		Sphere(Make("wall", null, 0, 1.2f, 50, "wall"), 1);

		// Spawn points, hazards and the rest.
		float[,] spawns = { { -2.5f, 15 }, { 0, 16 }, { 2.5f, 15 } };
		for (int i = 0; i < 3; i++) {
			GameObject spawn = Make("spawn" + (i + 1), null, spawns[i, 0], 0, spawns[i, 1], "instantZombie");
			Add<BackGDown>(spawn).zombie_array = new[] { men.transform, wom.transform, climb.transform };
			Sphere(Make("stand" + (i + 1), spawn.transform, 0, 0, 0, "standTrigger"), 0.6f, true);
		}
		// Placed 4 behind the start, with damage_player set to 10.
		GameObject hazard = Make("hazard", null, 0, 0, -4);
		Add<damage_script>(hazard).damage_player = 10;
		Sphere(hazard, 0.5f, true);
		GameObject rat = Make("rat", null, -3, 0, 10);
		Add<rat>(rat);
		// The rat's agent moves at speed 2 and stops within 0.5.
		NavMeshAgent agent = Add<NavMeshAgent>(rat);
		agent.speed = 2;
		agent.stoppingDistance = 0.5f;
		GameObject ambient = Make("ambient");
		Add<ambient_sound>(ambient).sound = ambientPrefab;
		Add<level_complete>(ambient);
		Add<audio_script>(ambient);
		Add<game_GUI>(ambient);
		ambient.audio.clip = new AudioClip("ambient");
		GameObject corpse = Make("corpse", null, -2, 0, 8);
		// The corpse refers to the same ragdoll prefab as the zombies.
		Add<TEST_RD_FPS>(corpse).die_zombie = ragdoll.transform;
		Bones(corpse);
		GameObject painted = Make("painted", null, 3, 1, 8);
		Add<set_color>(painted);
		Paint(painted);
	}
}
