// Stand-in for the Unity 4 engine, not the engine: box colliders, trigger and collision messages,
// and the pointer's raycast, in the plainest working form. Members marked "host side" are not
// called by src/; the example program uses them to play the engine's part.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public class Collider : Component {
		public bool enabled = true;
		public bool isTrigger;   // host side
	}

	/// <summary>A box of its size, centred on its object's position.</summary>
	public class BoxCollider : Collider {
		public Vector3 size = new Vector3(1, 1, 1);   // host side
	}

	public class Collision {
		public GameObject gameObject;
	}

	public struct Ray {
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
	}

	public struct RaycastHit {
		public Collider collider;
	}

	/// <summary>Looks along +z: the screen point (x, y) is a ray from (x, y) in the camera's plane.</summary>
	public class Camera : Behaviour {
		public Ray ScreenPointToRay(Vector3 position) {
			return new Ray(new Vector3(position.x, position.y, transform.position.z), new Vector3(0, 0, 1));
		}
	}

	public static class Input {
		public static Vector3 mousePosition;   // set by the host
	}

	public static class Physics {
		// Pairs of colliders that overlapped at the last step.
		static HashSet<(BoxCollider, BoxCollider)> contacts = new HashSet<(BoxCollider, BoxCollider)>();

		/// <summary>Hits the nearest enabled collider of an active object that the ray passes through.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo) {
			hitInfo = new RaycastHit();
			float nearest = float.MaxValue;
			foreach (BoxCollider box in Live()) {
				Vector3 c = box.transform.position;
				float near = 0, far = float.MaxValue;
				Slab(ray.origin.x, ray.direction.x, c.x, box.size.x, ref near, ref far);
				Slab(ray.origin.y, ray.direction.y, c.y, box.size.y, ref near, ref far);
				Slab(ray.origin.z, ray.direction.z, c.z, box.size.z, ref near, ref far);
				if (near <= far && near < nearest) {
					nearest = near;
					hitInfo.collider = box;
				}
			}
			return hitInfo.collider != null;
		}

		// Narrows [near, far], the ray's stretch inside the box, to its stretch along one axis.
		static void Slab(float origin, float direction, float centre, float size, ref float near, ref float far) {
			float low = centre - size / 2 - origin, high = centre + size / 2 - origin;
			if (direction == 0) {
				if (low > 0 || high < 0) far = -1;
				return;
			}
			near = Math.Max(near, Math.Min(low / direction, high / direction));
			far = Math.Min(far, Math.Max(low / direction, high / direction));
		}

		static List<BoxCollider> Live() {
			List<BoxCollider> live = new List<BoxCollider>();
			foreach (GameObject o in GameObject.scene)
				foreach (Component c in o.components)
					if (c is BoxCollider box && box.enabled && o.activeSelf) live.Add(box);
			return live;
		}

		static bool Overlap(BoxCollider a, BoxCollider b) {
			Vector3 p = a.transform.position, q = b.transform.position;
			return Math.Abs(p.x - q.x) * 2 < a.size.x + b.size.x && Math.Abs(p.y - q.y) * 2 < a.size.y + b.size.y && Math.Abs(p.z - q.z) * 2 < a.size.z + b.size.z;
		}

		/// <summary>
		/// One physics step: pairs that begin to overlap, where one object has a Rigidbody, get
		/// OnTriggerEnter (either is a trigger) or OnCollisionEnter. A trigger pair that moved apart gets
		/// OnTriggerExit; one whose collider was switched off or object hidden drops out unannounced.
		/// </summary>
		internal static void Step() {
			List<BoxCollider> live = Live();
			HashSet<(BoxCollider, BoxCollider)> now = new HashSet<(BoxCollider, BoxCollider)>();
			for (int i = 0; i < live.Count; i++)
				for (int j = i + 1; j < live.Count; j++)
					if (live[i].gameObject != live[j].gameObject && (live[i].rigidbody != null || live[j].rigidbody != null) && Overlap(live[i], live[j]))
						now.Add((live[i], live[j]));
			foreach ((BoxCollider a, BoxCollider b) in contacts)
				if (!now.Contains((a, b)) && live.Contains(a) && live.Contains(b) && (a.isTrigger || b.isTrigger)) {
					Tell(a, "OnTriggerExit", b);
					Tell(b, "OnTriggerExit", a);
				}
			foreach ((BoxCollider a, BoxCollider b) in now) {
				if (contacts.Contains((a, b))) continue;
				if (a.isTrigger || b.isTrigger) {
					Tell(a, "OnTriggerEnter", b);
					Tell(b, "OnTriggerEnter", a);
				} else {
					Tell(a, "OnCollisionEnter", new Collision { gameObject = b.gameObject });
					Tell(b, "OnCollisionEnter", new Collision { gameObject = a.gameObject });
				}
			}
			contacts = now;
		}

		// As in the engine, the message reaches every script on the object, enabled or not.
		static void Tell(Collider to, string message, object arg) {
			foreach (Component c in to.gameObject.components.ToArray())
				if (c is MonoBehaviour script) script.Send(message, arg);
		}

		internal static void Reset() { contacts.Clear(); }
	}
}
