// Stand-in for Unity's physics in its plainest form: rigidbodies integrate forces and torques, box colliders
// rest on static colliders below them, and collision, trigger and raycast queries are answered from boxes.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public enum RigidbodyConstraints { None = 0 }
	public class Joint : Component { }
	public class HingeJoint : Joint { }

	public struct ContactPoint {
		public Collider thisCollider { get; internal set; }
		public Collider otherCollider { get; internal set; }
	}

	public class Collision {
		public Collider collider { get; internal set; }
		public ContactPoint[] contacts { get; internal set; }
		public Vector3 relativeVelocity { get; internal set; }
	}

	public class Collider : Component {
		public bool enabled { get; set; } = true;
		public bool isTrigger { get; set; }
		public Rigidbody attachedRigidbody => Physics.BodyAbove(transform);
		internal virtual Vector3 half => Vector3.zero;
		internal Vector3[] Corners() {
			Vector3 h = half, p = transform.position;
			Quaternion r = transform.rotation;
			Vector3[] c = new Vector3[8];
			for (int i = 0; i < 8; i++)
				c[i] = p + r * new Vector3((i & 1) == 0 ? -h.x : h.x, (i & 2) == 0 ? -h.y : h.y, (i & 4) == 0 ? -h.z : h.z);
			return c;
		}
		internal (Vector3 min, Vector3 max) Bounds() {
			Vector3[] c = Corners();
			Vector3 lo = c[0], hi = c[0];
			foreach (Vector3 v in c) {
				lo = new Vector3(Math.Min(lo.x, v.x), Math.Min(lo.y, v.y), Math.Min(lo.z, v.z));
				hi = new Vector3(Math.Max(hi.x, v.x), Math.Max(hi.y, v.y), Math.Max(hi.z, v.z));
			}
			return (lo, hi);
		}
	}

	public class BoxCollider : Collider {
		public Vector3 size { get; set; } = Vector3.one;
		internal override Vector3 half => size * 0.5f;
	}

	public class Rigidbody : Component {
		internal Vector3 force, torque;
		public Vector3 velocity { get; set; }
		public Vector3 angularVelocity { get; set; }
		public Vector3 centerOfMass { get; set; }
		// Diagonal inertia in the body's own axes, as Unity's inertiaTensor.
		public Vector3 inertiaTensor { get; set; } = Vector3.one;
		public float mass { get; set; } = 1;
		public float drag { get; set; }
		public float angularDrag { get; set; } = 0.05f;
		public float maxAngularVelocity { get; set; } = 7;
		public bool useGravity { get; set; } = true;
		public bool isKinematic { get; set; }
		public RigidbodyConstraints constraints { get; set; }
		public void AddForce(Vector3 f) { if (!isKinematic) force += f; }
		public void AddTorque(Vector3 t) { if (!isKinematic) torque += t; }
		// Bodies here never fall asleep, so there is nothing to put to sleep or wake.
		public void Sleep() { }
		public void WakeUp() { }
	}

	public static class LayerMask {
		static readonly Dictionary<string, int> layers = new Dictionary<string, int>();
		public static int NameToLayer(string layerName) {
			if (!layers.TryGetValue(layerName, out int l)) layers[layerName] = l = 8 + layers.Count;
			return l;
		}
	}

	public static class Physics {
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);
		const float skin = 0.01f;
		// Ground friction: how fast a resting body's spin dies down (per second), and the sideways speed its
		// wheels take off (m/s each second).
		const float grip = 10f;
		static Dictionary<(Collider, Collider), Collision> touching = new Dictionary<(Collider, Collider), Collision>();
		static HashSet<(Collider, Collider)> overlapping = new HashSet<(Collider, Collider)>();

		internal static void Reset() { touching.Clear(); overlapping.Clear(); }

		static bool Live(Collider c) => c && c.enabled && c.go.activeInHierarchy;

		public static bool Raycast(Ray ray, out RaycastHit hitInfo) {
			hitInfo = new RaycastHit();
			float best = float.MaxValue;
			foreach (GameObject g in Engine.objects)
				foreach (Component k in g.components)
					if (k is Collider c && Live(c)) {
						Quaternion inv = Quaternion.Inverse(c.transform.rotation);
						Vector3 o = inv * (ray.origin - c.transform.position), d = inv * ray.direction, h = c.half;
						float near = 0, far = float.MaxValue;
						bool hit = Slab(o.x, d.x, h.x, ref near, ref far) && Slab(o.y, d.y, h.y, ref near, ref far) && Slab(o.z, d.z, h.z, ref near, ref far);
						if (hit && near < best) {
							best = near;
							hitInfo = new RaycastHit { collider = c };
						}
					}
			return best < float.MaxValue;
		}
		static bool Slab(float o, float d, float h, ref float near, ref float far) {
			if (Math.Abs(d) < 1e-9f) return o >= -h && o <= h;
			float t1 = (-h - o) / d, t2 = (h - o) / d;
			near = Math.Max(near, Math.Min(t1, t2));
			far = Math.Min(far, Math.Max(t1, t2));
			return near <= far;
		}

		// One fixed step: integrate free bodies, rest them on static colliders, then send the messages.
		internal static void Step(float dt) {
			List<Collider> statics = new List<Collider>();
			List<(Rigidbody body, List<Collider> parts)> bodies = new List<(Rigidbody, List<Collider>)>();
			foreach (GameObject g in Engine.objects) {
				if (!g.activeInHierarchy) continue;
				Rigidbody rb = g.rigidbody;
				if (rb && BodyAbove(g.tr.parent) == null) {
					List<Collider> parts = new List<Collider>();
					foreach (GameObject o in Engine.Subtree(g))
						foreach (Component k in o.components) if (k is Collider c && Live(c)) parts.Add(c);
					bodies.Add((rb, parts));
				}
				Collider own = g.collider;
				if (Live(own) && own.attachedRigidbody == null) statics.Add(own);
			}
			Dictionary<(Collider, Collider), Collision> nowTouching = new Dictionary<(Collider, Collider), Collision>();
			HashSet<(Collider, Collider)> nowOverlapping = new HashSet<(Collider, Collider)>();
			foreach ((Rigidbody rb, List<Collider> parts) in bodies) {
				Transform t = rb.transform;
				Vector3 hit = rb.velocity;
				if (!rb.isKinematic) {
					rb.velocity += (rb.force / rb.mass + (rb.useGravity ? gravity : Vector3.zero)) * dt;
					rb.velocity *= 1f / (1f + rb.drag * dt);
					Vector3 tl = Quaternion.Inverse(t.rotation) * rb.torque, I = rb.inertiaTensor;
					rb.angularVelocity += t.rotation * new Vector3(tl.x / I.x, tl.y / I.y, tl.z / I.z) * dt;
					rb.angularVelocity *= 1f / (1f + rb.angularDrag * dt);
					if (rb.angularVelocity.magnitude > rb.maxAngularVelocity) rb.angularVelocity = rb.angularVelocity.normalized * rb.maxAngularVelocity;
					bool turned = rb.torque != Vector3.zero;
					rb.force = rb.torque = Vector3.zero;
					t.position += rb.velocity * dt;
					float w = rb.angularVelocity.magnitude;
					if (w > 0) t.rotation = Quaternion.AngleAxis(w * dt * Mathf.Rad2Deg, rb.angularVelocity) * t.rotation;
					hit = rb.velocity;
					if (Rest(rb, parts, statics, dt) != float.MinValue) {
						// Resting on the ground, the body lies flat on the face below it (on its lowest point) unless
						// a torque turns it over; friction slows its spin and, on its wheels, its sliding across its
						// length. It stops falling.
						if (!turned) {
							float low = Lowest(parts);
							t.rotation = Quaternion.FromToRotation(t.up, t.up.y >= 0 ? Vector3.up : Vector3.down) * t.rotation;
							t.position += Vector3.up * (low - Lowest(parts));
							rb.angularVelocity = new Vector3(0, rb.angularVelocity.y, 0);
						}
						rb.angularVelocity *= 1f / (1f + grip * dt);
						float pen = Rest(rb, parts, statics, dt);
						if (pen > 0) t.position += Vector3.up * pen;
						if (rb.velocity.y < 0) rb.velocity = new Vector3(rb.velocity.x, 0, rb.velocity.z);
						if (t.up.y > 0) {
							Vector3 side = Vector3.Project(rb.velocity, t.right);
							rb.velocity -= side.magnitude <= grip * dt ? side : side.normalized * grip * dt;
						}
					}
				}
				foreach (GameObject o in Engine.Subtree(rb.go)) if (o != rb.go && o.rigidbody) o.rigidbody.velocity = rb.velocity;
				foreach (Collider p in parts)
					foreach (Collider s in statics) {
						if (p.isTrigger || s.isTrigger) {
							if (Overlap(p, s)) nowOverlapping.Add((p, s));
						} else if (Touches(p, s, rb, dt, out float _))
							nowTouching[(p, s)] = new Collision { relativeVelocity = hit };
					}
			}
			Dictionary<(Collider, Collider), Collision> before = touching;
			HashSet<(Collider, Collider)> wasOverlapping = overlapping;
			touching = nowTouching;
			overlapping = nowOverlapping;
			foreach (KeyValuePair<(Collider, Collider), Collision> kv in nowTouching)
				SendCollision(kv.Key, before.ContainsKey(kv.Key) ? "OnCollisionStay" : "OnCollisionEnter", kv.Value);
			foreach (KeyValuePair<(Collider, Collider), Collision> kv in before)
				if (!nowTouching.ContainsKey(kv.Key) && Live(kv.Key.Item1) && Live(kv.Key.Item2)) SendCollision(kv.Key, "OnCollisionExit", kv.Value);
			foreach ((Collider, Collider) pair in nowOverlapping)
				SendTrigger(pair, wasOverlapping.Contains(pair) ? "OnTriggerStay" : "OnTriggerEnter");
			foreach ((Collider, Collider) pair in wasOverlapping)
				if (!nowOverlapping.Contains(pair) && Live(pair.Item1) && Live(pair.Item2)) SendTrigger(pair, "OnTriggerExit");
		}

		// The rigidbody on this object or the nearest one above it.
		internal static Rigidbody BodyAbove(Transform t) {
			for (; t != null; t = t.parent) if (t.go.rigidbody) return t.go.rigidbody;
			return null;
		}

		static float Lowest(List<Collider> parts) {
			float low = float.MaxValue;
			foreach (Collider p in parts) if (!p.isTrigger) low = Math.Min(low, p.Bounds().min.y);
			return low;
		}

		// The deepest a part sinks below the top of a static collider it stands on (negative: the smallest gap).
		static float Rest(Rigidbody rb, List<Collider> parts, List<Collider> statics, float dt) {
			float deepest = float.MinValue;
			foreach (Collider p in parts)
				if (!p.isTrigger)
					foreach (Collider s in statics)
						if (!s.isTrigger && Touches(p, s, rb, dt, out float pen)) deepest = Math.Max(deepest, pen);
			return deepest;
		}

		// A part touches a static collider when it overlaps it across and its bottom is at, or just through, its top.
		static bool Touches(Collider p, Collider s, Rigidbody rb, float dt, out float pen) {
			var (pl, ph) = p.Bounds();
			var (sl, sh) = s.Bounds();
			pen = sh.y - pl.y;
			if (pl.x >= sh.x || ph.x <= sl.x || pl.z >= sh.z || ph.z <= sl.z) return false;
			return pen >= -skin && pen <= (ph.y - pl.y) * 0.5f + Math.Abs(rb.velocity.y) * dt + skin;
		}

		static bool Overlap(Collider a, Collider b) {
			var (al, ah) = a.Bounds();
			var (bl, bh) = b.Bounds();
			return al.x < bh.x && ah.x > bl.x && al.y < bh.y && ah.y > bl.y && al.z < bh.z && ah.z > bl.z;
		}

		// Messages go to the collider's object and to its body's object, and to the static collider's object.
		static IEnumerable<GameObject> Owners(Collider c) {
			yield return c.go;
			Rigidbody rb = c.attachedRigidbody;
			if (rb && rb.go != c.go) yield return rb.go;
		}
		// As in Unity, each side is told the collider it touches, and an exit carries no contact points.
		static void SendCollision((Collider part, Collider other) pair, string message, Collision seen) {
			foreach (GameObject g in Owners(pair.part)) Send(g, message, Seen(pair.part, pair.other, message, seen));
			Send(pair.other.go, message, Seen(pair.other, pair.part, message, seen));
		}
		static Collision Seen(Collider self, Collider other, string message, Collision seen) => new Collision {
			relativeVelocity = seen.relativeVelocity, collider = other,
			contacts = message == "OnCollisionExit" ? new ContactPoint[0] : new[] { new ContactPoint { thisCollider = self, otherCollider = other } }
		};
		static void SendTrigger((Collider part, Collider other) pair, string message) {
			foreach (GameObject g in Owners(pair.part)) Send(g, message, pair.other);
			Send(pair.other.go, message, pair.part);
		}
		static void Send(GameObject g, string message, object arg) {
			if (!g.activeInHierarchy) return;
			foreach (Component c in g.components.ToArray()) if (c is MonoBehaviour mb) Messages.Send(mb, message, arg);
		}
	}
}
