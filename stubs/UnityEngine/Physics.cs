// A plain stand-in for Unity's engine: 2D bodies, triggers and the point raycast that the scripts
// in src/ call. There is no collision response and no joint motion.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public class Rigidbody2D : Component {

		public bool isKinematic;
		internal Vector2 velocity;
		Vector2 force;
		Vector2? moveTo;

		public void AddForce (Vector2 f) {
			force = force + f;
		}

		public void MovePosition (Vector2 position) {
			moveTo = position;
		}

		// Mass 1, so a force is an acceleration.
		internal void Step (float dt) {
			if (isKinematic) {
				velocity = Vector2.zero;
				if (moveTo.HasValue) {transform.position = new Vector3(moveTo.Value.x, moveTo.Value.y, transform.position.z);}
			}
			else {
				velocity = velocity + (new Vector2(0, -9.81f) + force) * dt;
				transform.position = transform.position + (Vector3)(velocity * dt);
			}
			force = Vector2.zero;
			moveTo = null;
		}
	}

	// Every collider is a trigger whose bounds are its object's renderer's.
	public class Collider2D : Component {
		internal Bounds bounds { get { return renderer != null ? renderer.bounds : new Bounds(transform.position, new Vector3(0, 0, 0)); } }
	}

	public class HingeJoint2D : Component {
		public Rigidbody2D connectedBody;
		public Vector2 anchor;
		public Vector2 connectedAnchor;
	}

	public struct RaycastHit2D {

		internal Collider2D collider;

		public Transform transform { get { return collider?.transform; } }
		public Rigidbody2D rigidbody { get { return collider?.rigidbody2D; } }

		public static implicit operator bool (RaycastHit2D hit) {
			return (object)hit.collider != null;
		}
	}

	public static class Physics2D {

		const float step = 0.02f;
		internal static HashSet<(GameObject, GameObject)> touching = new HashSet<(GameObject, GameObject)>();

		static List<Collider2D> Colliders () {
			return Engine.scene.Where(g => !g.destroyed).Select(g => g.GetComponent<Collider2D>()).Where(c => (object)c != null).ToList();
		}

		// The scripts cast with a zero direction, which tests the point alone: the newest collider
		// holding it, skipping layer 2 (Ignore Raycast).
		public static RaycastHit2D Raycast (Vector2 origin, Vector2 direction) {
			return new RaycastHit2D { collider = Colliders().LastOrDefault(c => c.gameObject.layer != 2 && c.bounds.Holds(origin)) };
		}

		internal static void Step () {
			foreach (GameObject g in Engine.scene.ToList()) {
				Rigidbody2D body = g.rigidbody2D;
				if ((object)body != null) {body.Step(step);}
			}
			List<Collider2D> colliders = Colliders();
			HashSet<(GameObject, GameObject)> now = new HashSet<(GameObject, GameObject)>();
			for (int i = 0; i < colliders.Count; i++) {
				for (int j = i + 1; j < colliders.Count; j++) {
					Collider2D a = colliders[i], b = colliders[j];
					// Every overlapping pair gets trigger messages, even when neither object has a
					// Rigidbody2D, a case Unity never reports.
					if (!a.bounds.Overlaps(b.bounds)) {continue;}
					now.Add((a.gameObject, b.gameObject));
					string message = touching.Contains((a.gameObject, b.gameObject)) ? "OnTriggerStay2D" : "OnTriggerEnter2D";
					Engine.Send(a.gameObject, message, b);
					Engine.Send(b.gameObject, message, a);
				}
			}
			foreach ((GameObject a, GameObject b) in touching) {
				if (now.Contains((a, b)) || a.destroyed || b.destroyed) {continue;}
				Engine.Send(a, "OnTriggerExit2D", b.GetComponent<Collider2D>());
				Engine.Send(b, "OnTriggerExit2D", a.GetComponent<Collider2D>());
			}
			touching = now;
		}
	}

	public struct Bounds {

		internal Vector3 center;
		public Vector3 extents;

		internal Bounds (Vector3 center, Vector3 extents) {
			this.center = center;
			this.extents = extents;
		}

		internal bool Overlaps (Bounds o) {
			return Math.Abs(center.x - o.center.x) < extents.x + o.extents.x && Math.Abs(center.y - o.center.y) < extents.y + o.extents.y;
		}

		internal bool Holds (Vector2 p) {
			return Math.Abs(p.x - center.x) <= extents.x && Math.Abs(p.y - center.y) <= extents.y;
		}
	}
}
