// Stand-in for the Unity engine's player loop (not Unity): scenes, the frame with its lifecycle
// calls, messages, coroutines, Invoke and deferred destroys, and the log of what the game did.
// Engine is the part the host drives; the rest are the engine members the game scripts use.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine {
	public static class Engine {
		internal class Timer { public MonoBehaviour owner; public string method; public float at; }
		class Routine { public MonoBehaviour owner; public IEnumerator body; public float wakeAt; public int frame; }

		public static List<GameObject> objects = new List<GameObject>();
		internal static List<KeyValuePair<Object, float>> destroyQueue = new List<KeyValuePair<Object, float>>();
		internal static List<Timer> invokes = new List<Timer>();
		static List<Routine> routines = new List<Routine>();
		static bool loading;
		static object pendingLevel;
		public static List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
		public static List<string> log = new List<string>();
		public static bool quit;

		public static void Log (string line) { log.Add(line); }

		public static void AddScene (string name, Action build) { scenes.Add(new KeyValuePair<string, Action>(name, build)); }

		public static void MakePrefab (GameObject prefab) {
			prefab.SetPrefab(true);
			objects.RemoveAll(o => o.isPrefab);
		}

		public static void Load (object level) {
			int index = level is int ? (int)level : scenes.FindIndex(s => s.Key == (string)level);
			if (index < 0 || index >= scenes.Count) { Log("Level '" + level + "' couldn't be loaded"); return; }
			foreach (GameObject o in objects.ToArray()) if (o.transform.parent == null) o.DestroyNow();
			objects.Clear();
			routines.Clear();
			invokes.Clear();
			destroyQueue.Clear();
			Physics.touching.Clear();
			Application.loadedLevel = index;
			Application.loadedLevelName = scenes[index].Key;
			Log("scene: " + scenes[index].Key);
			loading = true;
			scenes[index].Value();
			loading = false;
			foreach (GameObject o in objects.ToArray()) Added(o);
		}

		internal static void LoadLater (object level) { pendingLevel = level; }

		internal static void Added (GameObject o) {
			if (loading || !o.activeInHierarchy) return;
			foreach (Component c in o.components.ToArray())
				if (!c.awoken) { c.awoken = true; Call(c, "Awake"); }
			foreach (Transform child in o.transform.children.ToArray()) Added(child.gameObject);
		}

		static List<Behaviour> Behaviours () {
			var list = new List<Behaviour>();
			foreach (GameObject o in objects.ToArray())
				if (o.activeInHierarchy)
					foreach (Component c in o.components) if (c is Behaviour) list.Add((Behaviour)c);
			return list;
		}

		static bool Runs (Behaviour b) { return b.enabled && !b.destroyed && b.gameObject.activeInHierarchy; }

		public static void Frame () {
			Time.frameCount++;
			// Each frame advances time by a fixed timeScale/30 seconds here, so 30 frames make one
			// game second at scale 1; Unity measures deltaTime from real elapsed time.
			Time.deltaTime = Time.smoothDeltaTime = Time.timeScale / 30f;
			Time.time += Time.deltaTime;
			GUI.drawn.Clear();
			List<Behaviour> all = Behaviours();
			foreach (Behaviour b in all)
				if (Runs(b) && !b.started) { b.started = true; Call(b, "Start"); }
			Physics.Triggers();
			foreach (Behaviour b in all) if (Runs(b) && b.started) Call(b, "Update");
			foreach (GameObject o in objects.ToArray())
				if (o.activeInHierarchy) foreach (Component c in o.components.ToArray()) c.Tick();
			foreach (Timer t in invokes.ToArray())
				if (Time.time >= t.at) { invokes.Remove(t); if (t.owner) Call(t.owner, t.method); }
			foreach (Routine r in routines.ToArray()) {
				if (!r.owner || !r.owner.gameObject.activeInHierarchy) routines.Remove(r);
				else if (r.frame < Time.frameCount && Time.time >= r.wakeAt && !Step(r)) routines.Remove(r);
			}
			foreach (Behaviour b in all) if (Runs(b) && b.started) Call(b, "LateUpdate");
			// OnGUI runs once for a pressed button's event, then once more to repaint, as in Unity.
			if (GUI.pressed != null) { OnGUI(all); GUI.pressed = null; GUI.drawn.Clear(); }
			OnGUI(all);
			foreach (var d in destroyQueue.ToArray())
				if (Time.time >= d.Value) { destroyQueue.Remove(d); if (d.Key) d.Key.DestroyNow(); }
			if (pendingLevel != null) {
				object level = pendingLevel;
				pendingLevel = null;
				Load(level);
			}
		}

		static void OnGUI (List<Behaviour> all) {
			foreach (Behaviour b in all)
				if (Runs(b) && b.started) { GUI.skin = null; Call(b, "OnGUI"); }
		}

		internal static Coroutine StartCoroutine (MonoBehaviour owner, IEnumerator body) {
			var r = new Routine { owner = owner, body = body };
			if (Step(r)) routines.Add(r);
			return new Coroutine();
		}

		static bool Step (Routine r) {
			try {
				if (!r.body.MoveNext()) return false;
			} catch (Exception e) {
				LogException(e, r.owner.GetType().Name);
				return false;
			}
			// Only WaitForSeconds delays a routine here; any other yielded value, including a
			// Coroutine, resumes it on the next frame, whereas Unity waits for a yielded Coroutine
			// to finish.
			var wait = r.body.Current as WaitForSeconds;
			r.wakeAt = wait != null ? Time.time + wait.seconds : 0;
			r.frame = Time.frameCount;
			return true;
		}

		static void LogException (Exception e, string where) {
			while (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
			Log(e.GetType().Name + ": " + e.Message + " (in " + where + ")");
		}

		internal static MethodInfo Method (Type type, string name, bool oneParameter) {
			for (; type != null; type = type.BaseType)
				foreach (MethodInfo m in type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && m.GetParameters().Length == (oneParameter ? 1 : 0)) return m;
			return null;
		}

		// Calls the named method with the value if it takes one, else with none; a method that
		// returns IEnumerator is started as a coroutine. False when the component has no such method.
		internal static bool Call (Component c, string name, object value = null) {
			MethodInfo m = Method(c.GetType(), name, true);
			object[] args = { value };
			if (m == null) { m = Method(c.GetType(), name, false); args = null; }
			if (m == null) return false;
			try {
				object result = m.Invoke(c, args);
				if (result is IEnumerator) StartCoroutine((MonoBehaviour)c, (IEnumerator)result);
			} catch (Exception e) {
				LogException(e, c.GetType().Name + "." + name);
			}
			return true;
		}
	}

	static class Messages {
		internal static IEnumerable<GameObject> Upwards (GameObject o) {
			for (Transform t = o.transform; t != null; t = t.parent) yield return t.gameObject;
		}

		internal static IEnumerable<GameObject> Downwards (GameObject o) {
			yield return o;
			foreach (Transform child in o.transform.children.ToArray())
				if (child.gameObject.activeInHierarchy)
					foreach (GameObject d in Downwards(child.gameObject)) yield return d;
		}

		internal static void Send (IEnumerable<GameObject> targets, string method, object value, bool hasValue, SendMessageOptions options) {
			bool received = false;
			foreach (GameObject o in targets)
				if (o.activeInHierarchy)
					foreach (Component c in o.components.ToArray())
						if (c is MonoBehaviour && Engine.Call(c, method, value)) received = true;
			if (!received && options == SendMessageOptions.RequireReceiver)
				Engine.Log("SendMessage " + method + " has no receiver!");
		}
	}

	public static class Time {
		public static float time, deltaTime, smoothDeltaTime;
		public static int frameCount;
		public static float timeScale = 1;
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch {
		public int fingerId;
		public Vector2 position, deltaPosition;
		public TouchPhase phase;
	}

	public static class Input {
		public static Touch[] touches = new Touch[0];
		public static HashSet<string> held = new HashSet<string>();
		public static bool GetKey (string name) { return held.Contains(name); }
		public static bool GetButton (string name) { return held.Contains(name); }
	}

	public enum ScreenOrientation { Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight }

	public static class SleepTimeout {
		public const int NeverSleep = -1;
	}

	public static class Screen {
		/// <summary>
		/// The screen is fixed at 800 by 480 pixels and 160 dpi here; Unity reports the real
		/// display.
		/// </summary>
		public static int width = 800, height = 480;
		public static float dpi = 160;
		public static int sleepTimeout;
		public static ScreenOrientation orientation;
	}

	public static class Application {
		public static int loadedLevel;
		public static string loadedLevelName;
		public static void LoadLevel (string name) { Engine.LoadLater(name); }
		public static void LoadLevel (int index) { Engine.LoadLater(index); }
		public static void Quit () { Engine.Log("Application.Quit"); Engine.quit = true; }
		/// <summary>
		/// OpenURL and CaptureScreenshot only add a log line here; unlike Unity, nothing is opened
		/// or written.
		/// </summary>
		public static void OpenURL (string url) { Engine.Log("OpenURL: " + url); }
		public static void CaptureScreenshot (string file, int superSize) { Engine.Log("CaptureScreenshot: " + file + " x" + superSize); }
	}

	public static class PlayerPrefs {
		/// <summary>
		/// Values live in a text file of key=value lines, named by the PLAYERPREFS environment
		/// variable or else PlayerPrefs.txt, and reread on every call; Unity keeps them in
		/// per-platform storage.
		/// </summary>
		static string File { get { return Environment.GetEnvironmentVariable("PLAYERPREFS") ?? "PlayerPrefs.txt"; } }

		static Dictionary<string, int> Read () {
			var prefs = new Dictionary<string, int>();
			if (System.IO.File.Exists(File))
				foreach (string line in System.IO.File.ReadAllLines(File)) {
					string[] kv = line.Split('=');
					if (kv.Length == 2) prefs[kv[0]] = int.Parse(kv[1]);
				}
			return prefs;
		}

		public static int GetInt (string key) {
			int value;
			return Read().TryGetValue(key, out value) ? value : 0;
		}

		public static void SetInt (string key, int value) {
			Dictionary<string, int> prefs = Read();
			prefs[key] = value;
			var lines = new List<string>();
			foreach (var kv in prefs) lines.Add(kv.Key + "=" + kv.Value);
			System.IO.File.WriteAllLines(File, lines);
		}
	}

	public static class QualitySettings {
		public static int level;
		public static void SetQualityLevel (int index) { level = index; Engine.Log("quality level " + index); }
	}

	public static class AudioListener {
		public static float volume = 1;
		public static bool pause;
	}
}
