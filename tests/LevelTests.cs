/*
 * Drives level scenes through the shared Game helpers and asserts on the results. Level or Start
 * begin a scene with scripted input steps, and Run continues the same scene with more steps. Each
 * of them returns a log string, which the tests search for sounds, scene loads and events. Tests
 * also change fields on live components between Run calls, so the order of each change and the
 * following wait is what the assertions depend on.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests : Game {
	/// <summary>
	/// Both properties re-resolve on every read, so after a scene reload or SelectWeapon they
	/// return the component that is current at that moment.
	/// </summary>
	static AnimationController_1 Player { get { return Get<AnimationController_1>("Player"); } }
	/// <summary>
	/// Goes through the WEAPON object's Player_Fire and reads its machine_gun_script field, so Gun
	/// follows whichever gun that field currently points to.
	/// </summary>
	static MachineGun Gun { get { return Get<Player_Fire>("WEAPON").machine_gun_script; } }

	/// <summary>
	/// The expected colour comes from the ternary below. Life 51 gives (0, 1, 0). Life 50 and 21
	/// give (1, 0.92, 0.016). Life 20 gives (1, 0, 0).
	/// </summary>
	[Theory]
	[InlineData(51, 0, 1)]
	[InlineData(50, 1, 0.92f)]
	[InlineData(21, 1, 0.92f)]
	[InlineData(20, 1, 0)]
	public void HealthIsGreenAboveFiftyYellowToTwentyOneRedBelow (int life, float red, float green) {
		// Life is set directly, and the short wait lets the health label be drawn before Drawn
		// searches for text equal to the life value.
		Level("set Player next 999", "set Player life " + life, "wait 0.1");
		Assert.Equal(new Color(red, green, green == 0.92f ? 0.016f : 0), Drawn(life.ToString()).color);
	}

	[Fact]
	public void ZombiesSpawnUpToTheMaximum () {
		Start("first", "wait 2");
		// Counts live clones of all three spawnable prefabs, so the AI_MAIN counter and the real
		// population are checked against the same maximum of 4.
		int alive = Engine.objects.Count(o => o.name == "men(Clone)" || o.name == "wom(Clone)" || o.name == "zombie_climb(Clone)");
		Assert.Equal(4, Get<AI_MAIN>("ai_main").zombie);
		Assert.Equal(4, alive);
	}

	[Fact]
	public void ASpawnPointIsNeverUsedTwiceRunning () {
		Level("wait 0.1", "set ai_main max_zombie 3");
		AI_MAIN main = Get<AI_MAIN>("ai_main");
		// Leaves a single spawn point. With a maximum of 3, the count still stops at 1 because
		// that point is not reused for the next spawn.
		main.inst_objects = new[] { Host.Find("spawn1") };
		Run("wait 2");
		Assert.Equal(1, main.zombie);
	}

	[Fact]
	public void AClimbingZombieBecomesAZombie () {
		Level("wait 0.1");
		BackGDown spawner = Get<BackGDown>("spawn1");
		// Keeps only element 2 of zombie_array so InstantZombie must spawn it. The prefab it turns
		// into is captured first, so the last assertion can show the prefab's own transform was
		// not moved.
		spawner.zombie_array = new[] { spawner.zombie_array[2] };
		Transform prefab = spawner.zombie_array[0].GetComponent<zombie_climb>().zombie;
		spawner.InstantZombie();
		// After 3.3 seconds no men clone exists yet. By 3.5 seconds the climbing clone is gone and
		// a men clone stands at the spawner's position.
		Run("wait 3.3");
		Assert.Null(Last("men(Clone)"));
		Run("wait 0.2");
		Assert.Null(Host.Find("zombie_climb(Clone)"));
		Assert.Equal(spawner.transform.position, Last("men(Clone)").transform.position);
		Assert.Equal(Vector3.zero, prefab.position);
	}

	[Fact]
	public void AZombieStandsChasesHitsAndIdlesOnceThePlayerIsDead () {
		Level("set Player next 999", "wait 0.1");
		AI_script zombie = Zombie(0, 0, 4.5f);
		Run("wait 0.1");
		Assert.Equal("stand", zombie.animation.playing);
		Assert.Equal(0, zombie.navMeshAgent.speed);
		Run("wait 2.6");
		Assert.Equal("walk_fast", zombie.animation.playing);
		Run("wait 4");
		// The bounds evaluate to 28 and 70 life.
		Assert.InRange(Player.life, 100 - 3 * 24, 100 - 2 * 15);
		Run("send Player ApplyDamagePlayer 100", "wait 0.1");
		Assert.Equal("idle", zombie.animation.playing);
		// Once the player is dead the zombie must switch to idle and have its agent disabled, not
		// only stop.
		Assert.False(zombie.navMeshAgent.enabled);
	}

	[Fact]
	public void BodyShotsBleedAndDamageAndHeadShotsKill () {
		Level("wait 0.6");
		AI_script zombie = Zombie(0, 0, 5);
		string shot = Run("hold Fire 0.1", "wait 0.1");
		Assert.Contains("ingram_full_fire", shot);
		// One short hold fires a single round from a full magazine, leaving 29.
		Assert.Equal(29, Gun.bulletsLeft);
		Assert.Equal(100 - Gun.damage_zombie, zombie.life);
		Assert.NotNull(Last("blood(Clone)"));
		// Lowers the zombie so the same aim lands higher on its body, and the test expects that
		// shot to kill it.
		zombie.transform.position = new Vector3(0, -0.65f, 5);
		Run("hold Fire 0.1", "wait 0.1");
		Assert.False(zombie.alive);
	}

	[Fact]
	public void WallsSparkAndTheShotgunHitsAroundItsAim () {
		Level("wait 0.6");
		// At z 42 the shot must ricochet off a wall, log wall_ric and leave a sparks clone.
		Host.Find("Player").transform.position = new Vector3(0, 0, 42);
		Assert.Contains("wall_ric", Run("hold Fire 0.1", "wait 0.2"));
		Assert.NotNull(Last("sparks(Clone)"));
		Host.Find("Player").transform.position = Vector3.zero;
		Get<Player_Fire>("WEAPON").SelectWeapon(3);
		Run("wait 0.6");
		// The zombie is offset 0.8 sideways from the aim line, yet weapon 3 still kills it.
		AI_script zombie = Zombie(0.8f, 0, 3);
		Run("hold Fire 0.1", "wait 0.2");
		Assert.False(zombie.alive);
	}

	/// <summary>
	/// Each row gives weapon, clips, expected bullets and expected clips after the last round is
	/// fired. Weapon 2 with 1 clip ends at 30 and 0. With no clip it stays at 0. Weapon 1 ends at
	/// 10 and keeps its clip. Weapon 3 with 16 clips ends at 4 bullets and 12 clips.
	/// </summary>
	[Theory]
	[InlineData(2, 1, 30, 0)]
	[InlineData(2, 0, 0, 0)]
	[InlineData(1, 1, 10, 1)]
	[InlineData(3, 16, 4, 12)]
	public void AnEmptyGunReloadsFromItsClips (int weapon, int clips, int bullets, int clipsLeft) {
		Level("wait 0.1");
		Get<Player_Fire>("WEAPON").SelectWeapon(weapon);
		Run("wait 0.6");
		Gun.bulletsLeft = 1;
		Gun.clips = clips;
		Run("hold Fire 0.1", "wait 5");
		Assert.Equal(bullets, Gun.bulletsLeft);
		Assert.Equal(clipsLeft, Gun.clips);
	}

	[Fact]
	public void TappingTheIndicatorSwitchesToTheNextGun () {
		Level("wait 0.6");
		// Each tap plus a 1.1 second wait must advance the tagged gun once, and the third tap
		// returns to the starting ingram_full.
		foreach (string next in new[] { "shortgun", "1_pistol", "ingram_full" }) {
			Run("tap weapon_indicator", "wait 1.1");
			Assert.Equal(next, GameObject.FindWithTag("gun").name);
		}
	}

	[Fact]
	public void ADeadZombieLeavesARagdollThatBleedsAndGoes () {
		// The counter is set to 1 so that the decrement on death is visible as 0. Life 1 makes a
		// single hit fatal.
		Level("wait 0.6", "set ai_main zombie 1");
		AI_script zombie = Zombie(0, 0, 5);
		Run("wait 0.1");
		zombie.life = 1;
		string died = Run("hold Fire 0.1", "wait 0.2");
		Assert.Equal(0, Get<AI_MAIN>("ai_main").zombie);
		Assert.Contains("zombie_die", died);
		GameObject ragdoll = Last("ragdoll(Clone)");
		Assert.Equal(5, ragdoll.transform.position.z);
		// The ragdoll must spawn at the zombie's z and be pushed forward with a force between 5000
		// and 6000.
		Assert.InRange(ragdoll.rigidbody.force.z, 5000, 6000);
		Run("wait 0.7");
		Assert.NotNull(Last("blood_floor(Clone)"));
		Assert.Null(Last("blood(Clone)"));
		Run("wait 5.1");
		// Assert.False relies on the object's boolean conversion, which becomes false once the
		// ragdoll has been destroyed.
		Assert.False(ragdoll);
	}

	[Fact]
	public void ThePlayerIsHurtBleedsAndDies () {
		Level("set Player next 999", "hold 100 20 0.8");
		// The 0.8 second hold costs exactly 10 life before any explicit damage is sent.
		Assert.Equal(90, Player.life);
		Assert.Contains("player_hit", Run("send Player ApplyDamagePlayer 10"));
		// The blood overlay is on straight after damage and must be off again within 0.1 seconds.
		Assert.True(Host.Find("blood").renderer.enabled);
		Run("wait 0.1");
		Assert.False(Host.Find("blood").renderer.enabled);
		AI_script zombie = Zombie(0, 0, 10);
		string dead = Run("send Player ApplyDamagePlayer 80", "wait 0.1");
		Assert.Contains("player_die", dead);
		// Also checks that killing the player logs no exception while a zombie is still active.
		Assert.DoesNotContain("Exception", dead);
		Assert.NotNull(Drawn("you  dead"));
		Assert.NotNull(Drawn("replay"));
		Assert.Equal("idle", zombie.animation.playing);
		Assert.False(Host.Find("GUIPLayer").activeSelf);
		// The WEAPON object must be gone after death, not just hidden.
		Assert.Null(Host.Find("WEAPON"));
		Assert.Contains("scene: first", Run("click replay"));
	}

	[Fact]
	public void TheHazardAndZombiesTakeLifeThatRegenerates () {
		Level("hold 100 20 0.8");
		Run("wait 3");
		// The same hold as the hurt test, followed by 3 seconds of waiting, ends between 92 and
		// 94, so life has come back up above the 90 seen right after the hold.
		Assert.InRange(Player.life, 92, 94);
	}

	[Fact]
	public void WithMobileOffTheFire1ButtonFiresAndTheTouchButtonDoesNot () {
		Assert.Contains("ingram_full_fire", Level("set WEAPON mobile false", "wait 0.6", "key Fire1 1"));
		// Holding Fire1 for 1 second from a full 30 leaves 19 to 21, roughly ten shots. With
		// mobile off, the later touch hold fires nothing.
		Assert.InRange(Gun.bulletsLeft, 19, 21);
		Assert.DoesNotContain("ingram_full_fire", Run("hold Fire 1"));
	}

	[Fact]
	public void TheGunMovesWhileThePlayerWalksAndIdlesOtherwise () {
		Level("wait 0.6");
		// A stationary touch at the same point the pad tests hold makes the player walk, and the
		// gun's animation must follow within two frames.
		Input.touches = new[] { new Touch { position = new Vector2(100, 180), phase = TouchPhase.Stationary } };
		Host.Frames(2);
		Assert.Equal("move", Gun.animation.playing);
		Input.touches = new Touch[0];
		Host.Frames(2);
		Assert.Equal("idle", Gun.animation.playing);
	}

	[Fact]
	public void ThePadWalksAndASlideTurnsAndTilts () {
		Level("hold 100 180 1");
		// Expects 29 * 5 / 30 = 4.833 units along z after holding for 1 second, compared to 3
		// decimal places.
		Assert.Equal(29 * 5 / 30f, Host.Find("Player").transform.position.z, 3);
		Run("drag 500 240 700 340 0.5");
		// The drag must yaw the player between 20 and 40 degrees and tilt the camera away from
		// zero.
		Assert.InRange(Host.Find("Player").transform.rotation.eulerAngles.y, 20, 40);
		Assert.NotEqual(0, Host.Find("camera").transform.localRotation.x);
	}

	[Fact]
	public void TheCrosshairIsDrawnAtTheCentre () {
		Level("wait 0.1");
		// Single also proves the crosshair is the only Texture drawn.
		Assert.Equal(new Rect(384, 224, 32, 32), GUI.drawn.Single(d => d.kind == "Texture").rect);
	}

	[Fact]
	public void AnAmmoBoxWithinReachRefillsClipsAndReloads () {
		Level("wait 0.6");
		Gun.bulletsLeft = 0;
		Gun.clips = 0;
		Assert.Contains("ammo_pickup", Run("tap ammo", "wait 1.2"));
		Assert.Equal(30, Gun.bulletsLeft);
		Assert.Equal(4, Gun.clips);
		Gun.clips = 0;
		// After stepping back for 0.3 seconds, the box is out of reach, so tapping it must neither
		// log a pickup nor change the clips.
		Assert.DoesNotContain("ammo_pickup", Run("hold 100 20 0.3", "tap ammo"));
		Assert.Equal(0, Gun.clips);
	}

	[Fact]
	public void EscapePausesAndTheMenuResumesOrLeaves () {
		string paused = Level("wait 0.1", "key escape");
		Assert.Contains("banner shown", paused);
		// Pause needs both the time scale at zero and paused audio.
		Assert.True(Time.timeScale == 0 && AudioListener.pause);
		Assert.False(Host.Find("GUIPLayer").activeSelf);
		Assert.NotNull(Drawn("pause"));
		Assert.Contains("banner hidden", Run("click resume"));
		Assert.True(Time.timeScale == 1 && Host.Find("GUIPLayer").activeSelf);
		Assert.Contains("scene: menu", Run("key escape", "click main menu"));
		// With the player dead, escape must not pause, so the time scale stays at 1.
		Level("wait 0.1", "send Player ApplyDamagePlayer 100", "wait 0.1", "key escape");
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void QuestBoxesAndTheFinishCompleteTheLevel () {
		// Walking forward for 1.2 seconds brings up the Action_button. Every later walk and tap
		// depends on the position reached here.
		Assert.Contains("GUITexture Action_button", Level("hold 100 180 1.2"));
		Run("tap Action_button", "wait 0.1");
		Assert.NotNull(Drawn("key"));
		Run("hold 100 180 2.47", "tap Action_button");
		Assert.True(Host.Find("main_quest").transform.Find("key").gameObject.renderer.enabled);
		string complete = Run("hold 100 20 1.23", "tap Action_button", "hold 100 180 1.23", "tap Action_button");
		Assert.Contains("quest_complete", complete);
		Assert.Contains("target_on", complete);
		Assert.True(Host.Find("blood_int").renderer.enabled);
		Run("hold 100 180 1.23", "tap Action_button");
		// The quest boxes, lamp1, door, finish light and open_door are checked in the order in
		// which the sequence activates them.
		Assert.Equal(Color.green, Host.Find("lamp1").renderer.material.color);
		Assert.Contains("door_open", Run("hold 100 180 1.23", "tap Action_button"));
		Assert.Equal(Color.green, Host.Find("light_finish").renderer.material.color);
		Assert.Null(Host.Find("door"));
		Assert.True(Host.Find("open_door").renderer.enabled && !Get<on_off_script>("box1").active_object);
		Assert.Contains("scene: load_level", Run("hold 100 180 2.43"));
		// Reaching the finish loads load_level and saves level 2.
		Assert.Equal(2, PlayerPrefs.GetInt("level"));
	}

	[Fact]
	public void AFakeBoxThatIsOnKeepsTheDoorShut () {
		// With box3 already on, turning on box1 and box2 leaves the door shut. Sending On to box3
		// once more opens it.
		Level("set main_quest quest_complete true", "wait 0.1", "send box3 On", "send box1 On", "send box2 On");
		Assert.False(Get<main_trigger_js>("main_trigger").door_open);
		Run("send box3 On");
		Assert.True(Get<main_trigger_js>("main_trigger").door_open);
	}

	[Fact]
	public void OnTheLastLevelBoxesCountOnlyInOrderAndTheFinishLeadsToTheMenu () {
		// Sending On to box2 first does not advance the index.
		Start("second", "set ai_main max_zombie 0", "set main_quest quest_complete true", "wait 0.1", "send box2 On");
		main_trigger_js trigger = Get<main_trigger_js>("main_trigger");
		Assert.Equal(0, trigger.main_trigger_index);
		Run("send box1 On", "send box2 On", "send box3 On", "send box2 On");
		// After the sequence box1, box2, box3, box2 the index stands at 2. Sending box1 then box3
		// brings it back to 0 with the door still shut.
		Assert.Equal(2, trigger.main_trigger_index);
		Run("send box1 On", "send box3 On");
		Assert.Equal(0, trigger.main_trigger_index);
		Assert.False(trigger.door_open);
		PlayerPrefs.SetInt("level", 2);
		Assert.Contains("scene: menu", Run("send trigger_finish OnTriggerEnter", "wait 0.1"));
		// From saved level 2 the finish goes to the menu and leaves the saved level unchanged.
		Assert.Equal(2, PlayerPrefs.GetInt("level"));
	}

	[Fact]
	public void TheRatWandersBetweenSpawnPoints () {
		Level("wait 0.1");
		rat rat = Get<rat>("rat");
		Transform first = rat.ratTarget;
		Assert.Equal(first.position, rat.navMeshAgent.destination);
		// Placing the rat on its target makes it pick a different spawn point within a second and
		// set its agent's destination to it.
		rat.transform.position = first.position;
		Run("wait 1");
		Assert.NotSame(first, rat.ratTarget);
		Assert.Equal(rat.ratTarget.position, rat.navMeshAgent.destination);
	}

	[Fact]
	public void EditorEventsReachTheirHandlers () {
		// Sends events by name to their receivers and checks one visible effect for each.
		Level("wait 0.1", "set ai_main max_zombie 1", "send ai_main Surv_mode");
		Assert.Equal(1, Get<AI_MAIN>("ai_main").zombie);
		Run("send ambient Sound");
		Assert.False(Host.Find("ambient").audio.isPlaying);
		Assert.NotNull(Host.Find("ambient_sound(Clone)"));
		Assert.Contains("sound: ambient on ambient", Run("send ambient Level_complete"));
		Run("send muzzle Flash_Gun");
		Assert.True(Host.Find("muzzle").renderer.enabled);
		Run("wait 0.1");
		Assert.False(Host.Find("muzzle").renderer.enabled);
		// With door_open set, Check_active on box1 must disable that box's collider.
		Run("set main_trigger door_open true", "send box1 Check_active");
		Assert.False(Get<on_off_script>("box1").this_collider.enabled);
		Run("send painted Set_color_main red");
		Assert.Equal(Color.red, Host.Find("painted").renderer.material.color);
	}

	[Fact]
	public void HoldingSpaceCapturesADoubleSizeScreenshot () {
		Assert.Contains("CaptureScreenshot: screen.png x2", Level("key space"));
	}

	[Fact]
	public void MeshesAreCachedWhileThePointCountHoldsAndCleanedUp () {
		// A 200 by 200 request gives two meshes, the second with 18334 * 3 vertices.
		Mesh[] meshes = Triangles.GetMeshes(200, 200);
		Assert.Equal(2, meshes.Length);
		Assert.Equal(18334 * 3, meshes[1].vertices.Length);
		// The 400 by 100 request has the same product of 40000, so the cached array instance is
		// returned unchanged. The 100 by 100 request yields a single mesh.
		Assert.Same(meshes, Triangles.GetMeshes(400, 100));
		Assert.Single(Triangles.GetMeshes(100, 100));
		Mesh[] current = Triangles.meshes;
		Triangles.Cleanup();
		// Cleanup must leave the first cached mesh comparing equal to null and clear the static
		// array.
		Assert.True(current[0] == null && Triangles.meshes == null);
	}

	[Fact]
	public void TheCorpseIsReplacedByARagdoll () {
		// Starting the level alone already logs zombie_die, removes corpse and places a ragdoll at
		// (-2, 0, 8).
		Assert.Contains("zombie_die", Level("wait 0.1"));
		Assert.Null(Host.Find("corpse"));
		Assert.Equal(new Vector3(-2, 0, 8), Last("ragdoll(Clone)").transform.position);
	}
}
