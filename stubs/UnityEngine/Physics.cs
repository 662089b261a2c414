// Stand-in for the Unity engine's physics and navigation (not Unity): sphere colliders, rays,
// trigger messages, a character controller on flat ground and an agent that walks straight.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public class Collider : Component {
		public bool enabled = true;
		public bool isTrigger;
		public float radius = 0.5f;
		internal bool Live { get { return enabled && !destroyed && gameObject.activeInHierarchy; } }
	}

	public sealed class CharacterController : Collider {
		public Vector3 velocity;

		public void Move (Vector3 motion) {
			Vector3 start = transform.position, end = start + motion;
			// The ground is the plane y = 0 and nothing else blocks motion, unlike Unity's
			// controller, which collides with scene colliders and returns CollisionFlags.
			if (end.y < 0) end.y = 0;
			transform.position = end;
			velocity = Time.deltaTime > 0 ? (end - start) / Time.deltaTime : Vector3.zero;
		}
	}

	public sealed class Rigidbody : Component {
		public Vector3 force;
		public void AddForce (Vector3 force) { this.force += force; }
	}

	public struct RaycastHit {
		public Collider collider;
		public Vector3 point, normal;
		public float distance;
		public Transform transform { get { return collider.transform; } }
	}

	public static class Physics {
		internal static HashSet<KeyValuePair<Collider, Collider>> touching = new HashSet<KeyValuePair<Collider, Collider>>();

		static List<Collider> Colliders () {
			var list = new List<Collider>();
			foreach (GameObject o in Engine.objects.ToArray())
				foreach (Component c in o.components) if (c is Collider && ((Collider)c).Live) list.Add((Collider)c);
			return list;
		}

		public static bool Raycast (Ray ray, out RaycastHit hit) { return Raycast(ray, out hit, float.PositiveInfinity); }

		public static bool Raycast (Ray ray, out RaycastHit hit, float maxDistance) {
			hit = new RaycastHit { distance = float.PositiveInfinity };
			foreach (Collider c in Colliders()) {
				Vector3 oc = ray.origin - c.transform.position;
				float b = Vector3.Dot(oc, ray.direction), cc = Vector3.Dot(oc, oc) - c.radius * c.radius;
				if (cc <= 0 || b * b - cc < 0) continue;
				float t = -b - (float)Math.Sqrt(b * b - cc);
				if (t < 0 || t > maxDistance || t >= hit.distance) continue;
				Vector3 point = ray.origin + ray.direction * t;
				hit = new RaycastHit { collider = c, point = point, normal = (point - c.transform.position).normalized, distance = t };
			}
			return hit.collider != null;
		}

		public static RaycastHit[] SphereCastAll (Vector3 origin, float radius, Vector3 direction, float distance) {
			var hits = new List<RaycastHit>();
			direction = direction.normalized;
			foreach (Collider c in Colliders()) {
				Vector3 center = c.transform.position;
				float t = Mathf.Clamp(Vector3.Dot(center - origin, direction), 0, distance);
				Vector3 nearest = origin + direction * t, normal = (nearest - center).normalized;
				if (Vector3.Distance(nearest, center) <= radius + c.radius)
					hits.Add(new RaycastHit { collider = c, point = center + normal * c.radius, normal = normal, distance = t });
			}
			return hits.ToArray();
		}

		// Sends OnTriggerEnter and OnTriggerExit to both objects when two live colliders, one of them
		// a trigger, start or stop overlapping.
		internal static void Triggers () {
			List<Collider> all = Colliders();
			var now = new HashSet<KeyValuePair<Collider, Collider>>();
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++) {
					Collider a = all[i], b = all[j];
					// Unity sends trigger messages only when one of the two objects has a
					// Rigidbody; here any pair with a trigger counts, and overlap means the
					// distance between positions is below the summed radii.
					if ((a.isTrigger || b.isTrigger) && Vector3.Distance(a.transform.position, b.transform.position) < a.radius + b.radius)
						now.Add(new KeyValuePair<Collider, Collider>(a, b));
				}
			foreach (var pair in now)
				if (!touching.Contains(pair)) Notify(pair, "OnTriggerEnter");
			foreach (var pair in touching)
				if (!now.Contains(pair) && pair.Key.Live && pair.Value.Live) Notify(pair, "OnTriggerExit");
			touching = now;
		}

		static void Notify (KeyValuePair<Collider, Collider> pair, string message) {
			foreach (Component c in pair.Key.gameObject.components.ToArray()) if (c is MonoBehaviour) Engine.Call(c, message, pair.Value);
			foreach (Component c in pair.Value.gameObject.components.ToArray()) if (c is MonoBehaviour) Engine.Call(c, message, pair.Key);
		}
	}

	public sealed class NavMeshAgent : Behaviour {
		public Vector3 destination;
		public float speed = 3.5f, stoppingDistance, radius, acceleration, height, baseOffset;
		bool stopped;

		public void Stop (bool stopUpdates) { stopped = true; }
		public void Resume () { stopped = false; }

		internal override void Tick () {
			if (!enabled || stopped || Vector3.Distance(transform.position, destination) <= stoppingDistance) return;
			transform.position = Vector3.MoveTowards(transform.position, destination, speed * Time.deltaTime);
		}
	}
}
