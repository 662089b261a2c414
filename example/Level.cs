using System;
using UnityEngine;

public static partial class Scenes {
	static void Level (bool last) {
	}
}
