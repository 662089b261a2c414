using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts a scene through the example's host with a PlayerPrefs file of its own.
public abstract class Game {
	protected Game () { Environment.SetEnvironmentVariable("PLAYERPREFS", Path.GetTempFileName()); }

	protected static string Start (string scene, params string[] commands) {
		Host.Start(scene);
		return Host.Output() + Run(commands);
	}

	// The level with no zombies spawning, so that only the test's own ones act.
	protected static string Level (params string[] commands) { return Start("first", "set ai_main max_zombie 0") + Run(commands); }

	protected static GameObject Last (string name) { return Engine.objects.LastOrDefault(o => o.name == name); }

	protected static AI_script Zombie (float x, float y, float z) {
		GameObject spawn = Host.Find("spawn2");
		spawn.transform.position = new Vector3(x, 0, z);
		BackGDown spawner = spawn.GetComponent<BackGDown>();
		spawner.zombie_array = new[] { spawner.zombie_array[0] };
		spawner.InstantZombie();
		GameObject zombie = Last("men(Clone)");
		zombie.transform.position = new Vector3(x, y, z);
		return zombie.GetComponent<AI_script>();
	}

	protected static string Run (params string[] commands) { return string.Concat(commands.Select(Host.Run)); }
	protected static T Get<T> (string name) where T : Component { return Host.Find(name).GetComponent<T>(); }
	protected static GUI.Drawn Drawn (string text) { return GUI.drawn.FirstOrDefault(d => d.text == text); }
}
