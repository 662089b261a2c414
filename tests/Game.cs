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

	protected static string Run (params string[] commands) { return string.Concat(commands.Select(Host.Run)); }
	protected static T Get<T> (string name) where T : Component { return Host.Find(name).GetComponent<T>(); }
	protected static GUI.Drawn Drawn (string text) { return GUI.drawn.FirstOrDefault(d => d.text == text); }
}
