/*
 * Drives a game scene from typed commands. Start resets the shared engine and input state and
 * loads a scene by index or name. Run splits each command line and turns it into frames, touches,
 * held keys, GUI presses, messages or field writes, then replies with the text from Output. Each
 * frame is one Engine.Frame call, and 30 of them make a second of game time. Frame loops stop
 * early once the game has quit. Output empties the engine log, so each reply holds only what was
 * logged since the previous command, followed by what the latest frame drew.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;

// The host's part: starts a scene, turns typed commands into frames and input, and prints what
// the game printed and drew.
public static class Host {
	/// <summary>
	/// The statics cleared here would otherwise carry touches, held keys, a pending GUI press,
	/// pause or ad flags from one run into the next.
	/// </summary>
	public static void Start (string scene) {
		// Register appends every scene again, so the old list is emptied first to avoid
		// registering each scene twice.
		Engine.scenes.Clear();
		Engine.log.Clear();
		Engine.quit = false;
		Time.time = 0;
		Time.timeScale = 1;
		Input.touches = new Touch[0];
		Input.held.Clear();
		GUI.pressed = null;
		AudioListener.pause = false;
		AdMobPlugin.visible = AdMobPlugin.created = AdMobPlugin.requested = false;
		Scenes.Register();
		int index;
		// An argument that parses as an integer loads by index, so "2" loads the third registered
		// scene. Anything else is looked up by name, and an unknown scene only adds a log line.
		Engine.Load(int.TryParse(scene, out index) ? (object)index : scene);
	}

	public static void Frames (int count) {
		for (int i = 0; i < count && !Engine.quit; i++) Engine.Frame();
	}

	/// <summary>
	/// Converts seconds to a frame count at 30 per second, never below one: "0.5" gives 15, and
	/// "0.01" rounds to 0 and becomes 1.
	/// </summary>
	static int FrameCount (string seconds) { return Math.Max(1, (int)Math.Round(F(seconds) * 30)); }
	/// <summary>
	/// Invariant culture makes "0.5" parse the same on any machine. A bad number throws
	/// FormatException, which Run turns into the usage text.
	/// </summary>
	static float F (string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	/// <summary>
	/// Sends one touch per frame, moving in equal steps from start to end: Began on the first
	/// frame, Ended on the last, Moved or Stationary in between. From (0,0) to (10,0) over 3 frames
	/// gives positions 0, 5 and 10, each with a delta of 5.
	/// </summary>
	static void Touching (Vector2 from, Vector2 to, int frames) {
		// At least two frames, so every gesture has both a Began and an Ended, and the division
		// below never uses zero.
		frames = Math.Max(2, frames);
		for (int i = 0; i < frames && !Engine.quit; i++) {
			Vector2 delta = (to - from) / (frames - 1);
			var touch = new Touch { position = from + delta * i, deltaPosition = i == 0 ? Vector2.zero : delta };
			touch.phase = i == 0 ? TouchPhase.Began : i == frames - 1 ? TouchPhase.Ended : delta.magnitude > 0 ? TouchPhase.Moved : TouchPhase.Stationary;
			Input.touches = new[] { touch };
			Frames(1);
		}
		// Cleared afterwards so later frames see no finger down.
		Input.touches = new Touch[0];
	}

	public static GameObject Find (string name) {
		// Prefers an active object with the name and falls back to an inactive one. The result is
		// null when nothing matches, and Run reports that through its NullReferenceException
		// catch.
		return Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy) ?? Engine.objects.FirstOrDefault(o => o.name == name);
	}

	public static Vector2 ScreenPoint (string name) {
		GameObject o = Find(name);
		GUITexture button = o.guiTexture;
		// A GUITexture is aimed at the centre of its screen rect; any other object is aimed where
		// the main camera projects its world position.
		if (button != null) return new Vector2(button.ScreenRect.x + button.ScreenRect.width / 2, button.ScreenRect.y + button.ScreenRect.height / 2);
		return Camera.main.WorldToScreenPoint(o.transform.position);
	}

	public static string Run (string line) {
		string[] words = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return "";
		try {
			switch (words[0]) {
			case "wait": Frames(FrameCount(words[1])); break;
			// The button text is everything after "click " (six characters), so texts with spaces
			// work. Frame uses the press in that frame's OnGUI and then clears it.
			case "click": GUI.pressed = line.Trim().Substring(6); Frames(1); break;
			case "tap":
				// Three words mean X and Y; otherwise the second word names an object. Two frames
				// give a Began and then an Ended at the same spot.
				Vector2 at = words.Length == 3 ? new Vector2(F(words[1]), F(words[2])) : ScreenPoint(words[1]);
				Touching(at, at, 2);
				break;
			case "hold":
				Vector2 held = words.Length == 4 ? new Vector2(F(words[1]), F(words[2])) : ScreenPoint(words[1]);
				// The duration is always the last word, whichever form is used.
				Touching(held, held, FrameCount(words[words.Length - 1]));
				break;
			case "drag": Touching(new Vector2(F(words[1]), F(words[2])), new Vector2(F(words[3]), F(words[4])), FrameCount(words[5])); break;
			case "key":
				Input.held.Add(words[1]);
				// The key is held for one frame unless a duration is given, then released so later
				// frames see it up.
				Frames(words.Length > 2 ? FrameCount(words[2]) : 1);
				Input.held.Remove(words[1]);
				break;
			case "send": Find(words[1]).SendMessage(words[2], words.Length > 3 ? Value(words[3]) : null); break;
			// Show runs no frame; it appends the object's details to the pending output.
			case "show": return Output() + Show(Find(words[1]));
			case "set": Set(Find(words[1]), words[2], words[3]); break;
			default: return "unknown command: " + words[0] + "\n";
			}
		} catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException || e is NullReferenceException) {
			return "usage: wait S | click TEXT | tap X Y | tap NAME | hold X Y S | hold NAME S | drag X1 Y1 X2 Y2 S | key NAME [S] | send NAME MESSAGE [VALUE] | show NAME | set NAME FIELD VALUE (" + e.Message + ")\n";
		}
		return Output();
	}

	/// <summary>
	/// Tries an integer first, then a static Color property with that exact name, then a float: "3"
	/// gives int 3 and "2.5" gives 2.5f.
	/// </summary>
	static object Value (string text) {
		int i;
		if (int.TryParse(text, out i)) return i;
		PropertyInfo colour = typeof(Color).GetProperty(text);
		return colour != null ? colour.GetValue(null) : (object)F(text);
	}

	static void Set (GameObject o, string field, string value) {
		// Writes to the first MonoBehaviour that has a public field with this name, converting the
		// text to the field's type. For example, "True" becomes a bool.
		foreach (Component c in o.GetComponents(typeof(MonoBehaviour))) {
			FieldInfo f = c.GetType().GetField(field);
			if (f != null) { f.SetValue(c, Convert.ChangeType(value, f.FieldType, CultureInfo.InvariantCulture)); return; }
		}
		throw new FormatException("no field " + field);
	}

	// The log since the last command, a repeated line shown once with its count, then the screen.
	public static string Output () {
		var s = new StringBuilder();
		// GroupBy keeps first-appearance order and also merges repeats that are not adjacent: a
		// log of A, B, A prints "A (x2)" and then "B".
		foreach (var line in Engine.log.GroupBy(l => l))
			s.AppendLine(line.Key + (line.Count() > 1 ? " (x" + line.Count() + ")" : ""));
		Engine.log.Clear();
		s.AppendLine("screen:");
		// Frame clears GUI.drawn, so only the latest frame's draws appear.
		foreach (GUI.Drawn d in GUI.drawn)
			s.AppendLine("  " + d.kind + (d.text != null ? " \"" + d.text + "\"" : "") + " " + d.rect + (d.kind == "Label" ? " " + d.color : ""));
		foreach (GameObject o in Engine.objects)
			if (o.activeInHierarchy && o.guiTexture != null && o.guiTexture.enabled)
				s.AppendLine("  GUITexture " + o.name + " " + o.guiTexture.ScreenRect);
		return s.ToString();
	}

	static string Show (GameObject o) {
		var s = new StringBuilder();
		s.AppendLine(o.name + (o.activeInHierarchy ? " active" : " inactive") + " at " + o.transform.position + " facing " + o.transform.rotation);
		if (o.renderer != null) s.AppendLine("  renderer " + (o.renderer.enabled ? "on" : "off") + (o.renderer.material != null ? " " + o.renderer.material.color : ""));
		if (o.animation != null) s.AppendLine("  animation " + o.animation.playing);
		foreach (Component c in o.GetComponents(typeof(Component))) {
			// Components that are not MonoBehaviours list only the public fields their own class
			// declares. MonoBehaviours list inherited public fields too, such as enabled, but not
			// those of Component or Object.
			if (!(c is MonoBehaviour)) { s.AppendLine("  " + c.GetType().Name + Fields(c, c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))); continue; }
			s.AppendLine("  " + c.GetType().Name + Fields(c, c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public).Where(f => f.DeclaringType != typeof(Component) && f.DeclaringType != typeof(UnityEngine.Object))));
		}
		return s.ToString();
	}

	static string Fields (Component c, IEnumerable<FieldInfo> fields) {
		var s = new StringBuilder();
		foreach (FieldInfo f in fields) {
			object v = f.GetValue(c);
			// Arrays print their elements, as in "[1, 2]", instead of the array type name.
			if (v is Array) v = "[" + string.Join(", ", ((Array)v).Cast<object>()) + "]";
			s.Append(" " + f.Name + "=" + v);
		}
		return s.ToString();
	}
}
