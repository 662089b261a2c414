// Stand-in for the Unity engine's object model (not Unity): objects, game objects, components,
// Instantiate and Destroy, with Unity's semantics for what the game scripts use.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public enum HideFlags { None = 0, DontSave = 4 }
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class Object {
		internal bool destroyed;
		string objectName;
		public virtual string name { get { return objectName; } set { objectName = value; } }
		public HideFlags hideFlags;

		static bool Alive (Object o) { return (object)o != null && !o.destroyed; }
		public static bool operator == (Object a, Object b) { return ReferenceEquals(a, b) || (!Alive(a) && !Alive(b)); }
		public static bool operator != (Object a, Object b) { return !(a == b); }
		public static implicit operator bool (Object o) { return Alive(o); }
		public override bool Equals (object o) { return o is Object ? this == (Object)o : o == null && !Alive(this); }
		public override int GetHashCode () { return base.GetHashCode(); }
		public override string ToString () { return name + " (" + GetType().Name + ")"; }

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			var map = new Dictionary<object, object>();
			GameObject copy = source.CloneTree(map);
			foreach (object o in new List<object>(map.Values)) Remap(o, map);
			copy.name = source.name + "(Clone)";
			copy.transform.parentTransform = null;
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			copy.SetPrefab(false);
			Engine.Added(copy);
			return (Object)map[original];
		}

		// Points references inside the copied hierarchy at the copies, and copies arrays and
		// serializable plain classes, as Unity's serialized copy does.
		static void Remap (object target, Dictionary<object, object> map) {
			for (Type t = target.GetType(); t != typeof(object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (!f.IsDefined(typeof(NonSerializedAttribute), false)) f.SetValue(target, CopyValue(f.GetValue(target), map));
		}

		static object CopyValue (object value, Dictionary<object, object> map) {
			object mapped;
			if (value == null || value is string || value.GetType().IsValueType) return value;
			if (value is Object) return map.TryGetValue(value, out mapped) ? mapped : value;
			Array array = value as Array;
			if (array != null) {
				Array copy = (Array)array.Clone();
				for (int i = 0; i < copy.Length; i++) copy.SetValue(CopyValue(copy.GetValue(i), map), i);
				return copy;
			}
			Type type = value.GetType();
			if ((type.Attributes & TypeAttributes.Serializable) != 0 && type.Namespace != "System" && type.Namespace != "System.Collections.Generic") {
				if (map.TryGetValue(value, out mapped)) return mapped;
				object clone = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(value, null);
				map[value] = clone;
				Remap(clone, map);
				return clone;
			}
			return value;
		}

		public static void Destroy (Object obj) { Destroy(obj, 0); }

		public static void Destroy (Object obj, float t) {
			if (obj) Engine.destroyQueue.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
		}

		public static void DestroyImmediate (Object obj) {
			if (obj) obj.DestroyNow();
		}

		internal virtual void DestroyNow () {
			destroyed = true;
		}

		internal Object Copy () { return (Object)MemberwiseClone(); }
	}

	public sealed class GameObject : Object {
		public string tag = "Untagged";
		internal List<Component> components = new List<Component>();
		internal bool isPrefab;
		bool active = true;
		public Transform transform;

		public GameObject (string name) {
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
			transform.transformField = transform;
			components.Add(transform);
			Engine.objects.Add(this);
		}

		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && !destroyed && !isPrefab && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive (bool value) {
			// SetActive sends no OnEnable or OnDisable here, unlike Unity; turning an object on
			// only runs Awake for components not yet awoken.
			active = value;
			if (value) Engine.Added(this);
		}

		public Component AddComponent (Type type) {
			foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (GetComponent(r.type) == null) AddComponent(r.type);
			var c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			c.transformField = transform;
			components.Add(c);
			Engine.Added(this);
			return c;
		}

		public T AddComponent<T> () where T : Component { return (T)AddComponent(typeof(T)); }

		public Component GetComponent (Type type) {
			foreach (Component c in components) if (type.IsInstanceOfType(c) && !c.destroyed) return c;
			return null;
		}

		public Component GetComponent (string type) {
			foreach (Component c in components) if (c.GetType().Name == type && !c.destroyed) return c;
			return null;
		}

		public T GetComponent<T> () where T : Component { return (T)GetComponent(typeof(T)); }
		public Component[] GetComponents (Type type) { return components.FindAll(c => type.IsInstanceOfType(c) && !c.destroyed).ToArray(); }

		public Animation animation { get { return GetComponent<Animation>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }

		public static GameObject Find (string name) {
			// Only an exact name matches here, while Unity's GameObject.Find also accepts a
			// slash-separated hierarchy path.
			foreach (GameObject o in Engine.objects) if (o.name == name && o.activeInHierarchy) return o;
			return null;
		}

		public static GameObject FindWithTag (string tag) {
			// An undefined tag gives null here, and an empty array from FindGameObjectsWithTag,
			// unlike Unity, which throws for a tag missing from the tag manager.
			GameObject[] found = FindGameObjectsWithTag(tag);
			return found.Length > 0 ? found[0] : null;
		}

		public static GameObject[] FindGameObjectsWithTag (string tag) {
			return Engine.objects.FindAll(o => o.tag == tag && o.activeInHierarchy).ToArray();
		}

		public void SendMessage (string method) { Messages.Send(new[] { this }, method, null, false, SendMessageOptions.RequireReceiver); }
		public void SendMessage (string method, object value) { Messages.Send(new[] { this }, method, value, true, SendMessageOptions.RequireReceiver); }
		public void SendMessageUpwards (string method, SendMessageOptions options) { Messages.Send(Messages.Upwards(this), method, null, false, options); }
		public void SendMessageUpwards (string method, object value, SendMessageOptions options) { Messages.Send(Messages.Upwards(this), method, value, true, options); }
		public void BroadcastMessage (string method) { Messages.Send(Messages.Downwards(this), method, null, false, SendMessageOptions.RequireReceiver); }
		public void BroadcastMessage (string method, object value) { Messages.Send(Messages.Downwards(this), method, value, true, SendMessageOptions.RequireReceiver); }
		public void BroadcastMessage (string method, SendMessageOptions options) { Messages.Send(Messages.Downwards(this), method, null, false, options); }

		internal GameObject CloneTree (Dictionary<object, object> map) {
			var copy = (GameObject)MemberwiseClone();
			map[this] = copy;
			copy.components = new List<Component>();
			foreach (Component c in components) {
				var cc = (Component)c.Copy();
				cc.Reset();
				map[c] = cc;
				copy.components.Add(cc);
			}
			Engine.objects.Add(copy);
			var t = (Transform)map[transform];
			t.children = new List<Transform>();
			foreach (Transform child in transform.children) {
				child.gameObject.CloneTree(map);
				var childCopy = (Transform)map[child];
				childCopy.parentTransform = t;
				t.children.Add(childCopy);
			}
			return copy;
		}

		internal void SetPrefab (bool value) {
			isPrefab = value;
			foreach (Transform child in transform.children) child.gameObject.SetPrefab(value);
		}

		internal override void DestroyNow () {
			foreach (Transform child in transform.children.ToArray()) child.gameObject.DestroyNow();
			foreach (Component c in components) c.destroyed = true;
			if (transform.parent != null) transform.parent.children.Remove(transform);
			Engine.objects.Remove(this);
			destroyed = true;
		}
	}

	public class Component : Object {
		[NonSerialized] internal bool awoken, started;
		public GameObject gameObject;
		internal Transform transformField;

		internal virtual void Reset () { awoken = started = false; }
		internal virtual void Tick () { }

		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public Transform transform { get { return transformField; } }
		public Component GetComponent (Type type) { return gameObject.GetComponent(type); }
		public Component GetComponent (string type) { return gameObject.GetComponent(type); }
		public T GetComponent<T> () where T : Component { return gameObject.GetComponent<T>(); }
		public Animation animation { get { return gameObject.animation; } }
		public AudioSource audio { get { return gameObject.audio; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public GUITexture guiTexture { get { return gameObject.guiTexture; } }
		public void SendMessage (string method) { gameObject.SendMessage(method); }
		public void SendMessageUpwards (string method, object value, SendMessageOptions options) { gameObject.SendMessageUpwards(method, value, options); }
		public void BroadcastMessage (string method) { gameObject.BroadcastMessage(method); }
		public void BroadcastMessage (string method, object value) { gameObject.BroadcastMessage(method, value); }
		public void BroadcastMessage (string method, SendMessageOptions options) { gameObject.BroadcastMessage(method, options); }

		internal override void DestroyNow () {
			// Destroying a Transform destroys its whole game object here; Unity refuses to destroy
			// a Transform and logs an error instead.
			if (this is Transform) { gameObject.DestroyNow(); return; }
			gameObject.components.Remove(this);
			destroyed = true;
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		public Coroutine StartCoroutine (IEnumerator routine) { return Engine.StartCoroutine(this, routine); }
		public void Invoke (string method, float time) { Engine.invokes.Add(new Engine.Timer { owner = this, method = method, at = Time.time + time }); }
	}

	public sealed class Coroutine { }

	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction {
		internal float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute {
		public Type type;
		public RequireComponent (Type type) { this.type = type; }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute { }

	public sealed class Transform : Component, IEnumerable {
		internal Transform parentTransform;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 p = position;
				Quaternion r = rotation;
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
				position = p;
				rotation = r;
			}
		}

		public Vector3 position {
			// World position here ignores every parent's localScale, while Unity scales the local
			// offset by the parents' scale.
			get { return parentTransform == null ? localPosition : parentTransform.position + parentTransform.rotation * localPosition; }
			set { localPosition = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position); }
		}

		public Quaternion rotation {
			get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
			set { localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
		}

		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public int childCount { get { return children.Count; } }
		public Transform GetChild (int index) { return children[index]; }
		public Vector3 TransformDirection (Vector3 direction) { return rotation * direction; }
		public IEnumerator GetEnumerator () { return children.ToArray().GetEnumerator(); }

		public Transform Find (string path) {
			Transform t = this;
			foreach (string part in path.Split('/')) {
				t = t.children.Find(c => c.name == part);
				if (t == null) return null;
			}
			return t;
		}

		public void DetachChildren () {
			foreach (Transform child in children.ToArray()) child.parent = null;
		}
	}
}
