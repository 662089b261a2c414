// Stand-in for the Unity engine's graphics (not Unity): nothing is rendered. Cameras project
// points and rays, GUI calls are recorded for the host to print, the rest holds data.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public enum ScaleMode { StretchToFill, ScaleAndCrop, ScaleToFit }

	public class Texture : Object {
		public int width, height;
	}

	public sealed class Texture2D : Texture {
		public Texture2D (int width, int height) { this.width = width; this.height = height; }
	}

	public sealed class Font : Object { }

	public sealed class Material : Object {
		public Color color = Color.white;
		public Texture mainTexture;
	}

	public sealed class Mesh : Object {
		public Vector3[] vertices;
		public int[] triangles;
		public Vector2[] uv, uv2;
	}

	public class Renderer : Component {
		public bool enabled = true;
		public Material material;
	}

	public sealed class ParticleEmitter : Component { }

	public sealed class Camera : Behaviour {
		public float fieldOfView = 60;

		public static Camera main {
			get {
				foreach (GameObject o in GameObject.FindGameObjectsWithTag("MainCamera")) {
					Camera c = o.GetComponent<Camera>();
					if (c != null && c.enabled) return c;
				}
				return null;
			}
		}

		float Tan { get { return (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2); } }
		float Aspect { get { return (float)Screen.width / Screen.height; } }

		public Ray ViewportPointToRay (Vector3 p) {
			var local = new Vector3((2 * p.x - 1) * Tan * Aspect, (2 * p.y - 1) * Tan, 1);
			return new Ray(transform.position, transform.rotation * local);
		}

		public Ray ScreenPointToRay (Vector3 p) {
			return ViewportPointToRay(new Vector3(p.x / Screen.width, p.y / Screen.height, 0));
		}

		public Vector3 WorldToScreenPoint (Vector3 world) {
			Vector3 local = Quaternion.Inverse(transform.rotation) * (world - transform.position);
			float x = local.x / local.z / (Tan * Aspect), y = local.y / local.z / Tan;
			return new Vector3((x + 1) / 2 * Screen.width, (y + 1) / 2 * Screen.height, local.z);
		}
	}

	public sealed class GUITexture : Behaviour {
		public Texture texture;
		public Rect pixelInset;

		public Rect ScreenRect {
			get { return new Rect(transform.position.x * Screen.width + pixelInset.x, transform.position.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height); }
		}

		public bool HitTest (Vector3 screenPosition) { return ScreenRect.Contains(screenPosition); }
	}

	public sealed class GUIStyleState {
		public Color textColor = Color.white;
	}

	public sealed class GUIStyle {
		public int fontSize;
		public GUIStyleState normal = new GUIStyleState();
	}

	public sealed class GUISkin : Object {
		public GUIStyle label = new GUIStyle(), button = new GUIStyle(), box = new GUIStyle();
	}

	public static class GUI {
		public class Drawn { public string kind, text; public Rect rect; public Color color; }

		static GUISkin current, defaultSkin = new GUISkin();
		public static List<Drawn> drawn = new List<Drawn>();
		public static string pressed;

		public static GUISkin skin { get { return current ?? defaultSkin; } set { current = value; } }

		static void Record (string kind, Rect rect, string text, GUIStyle style) {
			drawn.Add(new Drawn { kind = kind, rect = rect, text = text, color = style.normal.textColor });
		}

		public static void Label (Rect position, string text) { Record("Label", position, text, skin.label); }
		public static void Box (Rect position, string text) { Record("Box", position, text, skin.box); }
		public static void DrawTexture (Rect position, Texture image) { Record("Texture", position, null, skin.label); }
		public static void DrawTexture (Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend, float imageAspect) { DrawTexture(position, image); }

		/// <summary>
		/// Returns true only when the host's pressed text equals this caption, and then clears it,
		/// so one click triggers one button. Unity instead tests for a click inside the rect.
		/// </summary>
		public static bool Button (Rect position, string text) {
			Record("Button", position, text, skin.button);
			if (pressed != text) return false;
			pressed = null;
			return true;
		}
	}
}
