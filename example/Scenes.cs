/*
 * Register adds ten scenes in a fixed order, and that order is their index. Each scene is a
 * builder delegate that Engine.Load runs while loading. The builders share Make, Add, Sphere and
 * Paint to create objects, attach components, and give them colliders or renderers. Level.cs adds
 * the two game levels to this same partial class.
 */
using System;
using UnityEngine;

// Builds, in code, the objects each scene's scripts look up; the scene files are not written.
public static partial class Scenes {
	public static void Register () {
		// Position in this list is the scene index: 0 zastavka, 1 first, 2 second, 3 menu, and so
		// on, so Host.Start("3") loads menu.
		Engine.AddScene("zastavka", () => Add<pelsara>(Make("pelsara")).menu_skin = Skin());
		Engine.AddScene("first", () => Level(false));
		Engine.AddScene("second", () => Level(true));
		Engine.AddScene("menu", Menu);
		Engine.AddScene("main_menu", MainMenu);
		Engine.AddScene("test_font", TestFont);
		Engine.AddScene("touch_menu", TouchMenu);
		Engine.AddScene("player_level", () => Add<player_level>(Make("player_level")).gui_skin = Skin());
		Engine.AddScene("load_level", LoadLevel);
		Engine.AddScene("last_level", () => Add<last_level>(Make("last_level")).menu_skin = Skin());
	}

	public static GameObject Make (string name, Transform parent = null, float x = 0, float y = 0, float z = 0, string tag = "Untagged") {
		var o = new GameObject(name);
		o.tag = tag;
		// The parent is set before the position, so x, y and z are relative to the parent when one
		// is given.
		if (parent != null) o.transform.parent = parent;
		o.transform.localPosition = new Vector3(x, y, z);
		return o;
	}

	public static T Add<T> (GameObject o) where T : Component { return o.AddComponent<T>(); }

	public static GUISkin Skin () { return new GUISkin(); }
	/// <summary>
	/// A 32×32 texture that every skin and texture field receives.
	/// </summary>
	public static Texture2D Blank () { return new Texture2D(32, 32); }

	/// <summary>
	/// Without the trigger flag the sphere is solid; passing true makes it a trigger.
	/// </summary>
	public static Collider Sphere (GameObject o, float radius, bool trigger = false) {
		Collider c = Add<Collider>(o);
		c.radius = radius;
		c.isTrigger = trigger;
		return c;
	}

	/// <summary>
	/// Parts that appear later are built with enabled set to false.
	/// </summary>
	public static Renderer Paint (GameObject o, bool enabled = true) {
		Renderer r = Add<Renderer>(o);
		r.material = new Material();
		r.enabled = enabled;
		return r;
	}

	static GameObject MainCamera (string name) {
		// Tagging it MainCamera lets Camera.main find it.
		GameObject camera = Make(name, tag: "MainCamera");
		Add<Camera>(camera);
		return camera;
	}

	static void Menu () {
		GameObject camera = MainCamera("Main Camera");
		shoot_ray ray = Add<shoot_ray>(camera);
		ray.arrayQualityLevel = new Material[4];
		// Four materials, named quality0 to quality3.
		for (int i = 0; i < 4; i++) ray.arrayQualityLevel[i] = new Material { name = "quality" + i };
		help_script help = Add<help_script>(camera);
		help.aTexture = Blank();
		help.gui_gui = Skin();
		string[] items = { "new", "resume", "help", "graphics", "full", "exit" };
		// The six items sit one unit apart, from x -2.5 for i 0 to x 2.5 for i 5, at z 10 and
		// untagged.
		for (int i = 0; i < items.Length; i++) Sphere(Make(items[i], null, -2.5f + i, 0, 10), 0.4f);
		Paint(Make("graphicsLevel", null, 0.5f, -2, 10));
	}

	static void MainMenu () {
		main_menu menu = Add<main_menu>(Make("main_menu"));
		menu.menu_skin = Skin();
		menu.about_skin = Skin();
		menu.MenuFont = new Font();
	}

	static void TestFont () {
		test_font title = Add<test_font>(Make("test_font"));
		title.skin = Skin();
		title.skin_pelsara = Skin();
		title.demo_version = true;
	}

	static void TouchMenu () {
		MainCamera("Main Camera");
		Add<menu>(Make("menu"));
		string[] tags = { "about", "play", "exit" };
		// Each sphere carries its own name as its tag, at x -2, 0 and 2.
		for (int i = 0; i < tags.Length; i++) Sphere(Make(tags[i], null, -2 + 2 * i, 0, 10, tags[i]), 0.6f);
	}

	static void LoadLevel () {
		load_level loading = Add<load_level>(Make("load_level"));
		loading.isDemo = true;
		loading.menu_skin = Skin();
	}
}
