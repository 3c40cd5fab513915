// Stand-in for Unity's physics (Rigidbody, Collider, BoxCollider, Collision, Physics) and for the renderers'
// visibility messages. The game is 2D: boxes meet in x and y only (z is the sprites' drawing depth).
// Each fixed step (called by Engine.Step) moves the bodies, pushes dynamic bodies out of solid colliders and sends
// OnCollisionEnter/Exit and OnTriggerEnter/Stay/Exit; each frame (after LateUpdate) sends OnBecameVisible/Invisible.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	[Flags]
	public enum RigidbodyConstraints
	{
		None = 0, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8, FreezeRotationX = 16, FreezeRotationY = 32,
		FreezeRotationZ = 64, FreezePosition = 14, FreezeRotation = 112, FreezeAll = 126
	}

	public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }

	public class Rigidbody : Component
	{
		public Vector3 velocity, angularVelocity;
		public bool isKinematic, useGravity = true;
		public float mass = 1, drag, maxAngularVelocity = 7;
		public RigidbodyConstraints constraints;
		Vector3 force, torque;
		/// <summary>A force (ForceMode.Force): it changes the velocity by force / mass over the next fixed step.</summary>
		public void AddForce(Vector3 f) { force = force + f; }
		public void AddForce(float x, float y, float z) { AddForce(new Vector3(x, y, z)); }
		public void AddTorque(float x, float y, float z) { torque = torque + new Vector3(x, y, z); }
		public void Sleep() { velocity = angularVelocity = force = torque = Vector3.zero; }

		internal bool Frozen(int axis, bool rotation) { return ((int)constraints & ((rotation ? 16 : 2) << axis)) != 0; }

		internal void Move(float dt)
		{
			Vector3 f = force, t = torque;
			force = torque = Vector3.zero;
			if (isKinematic) return;
			velocity = (velocity + (f / mass + (useGravity ? Physics.gravity : Vector3.zero)) * dt) * Mathf.Clamp01(1 - drag * dt);
			angularVelocity = angularVelocity + t / mass * dt;
			if (angularVelocity.magnitude > maxAngularVelocity) angularVelocity = angularVelocity.normalized * maxAngularVelocity;
			for (int i = 0; i < 3; i++)
			{
				if (Frozen(i, false)) velocity[i] = 0;
				if (Frozen(i, true)) angularVelocity[i] = 0;
			}
			transform.position = transform.position + velocity * dt;
			Vector3 turn = angularVelocity * (Mathf.Rad2Deg * dt);
			if (turn != Vector3.zero) transform.Rotate(turn.x, turn.y, turn.z);
		}
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		/// <summary>The Rigidbody on this object or the nearest one above it.</summary>
		public Rigidbody attachedRigidbody
		{
			get
			{
				for (Transform t = transform; t != null; t = t.parent)
					if (t.GetComponent<Rigidbody>() is Rigidbody r) return r;
				return null;
			}
		}
		internal virtual Vector3 Center() { return transform.position; }
		internal virtual Vector3 Size() { return transform.lossyScale; }
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = new Vector3(1, 1, 1);
		internal override Vector3 Center() { return transform.TransformPoint(center); }
		internal override Vector3 Size() { return Vector3.Scale(transform.lossyScale, size); }
	}

	public class Collision
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public Collider collider;
		public Rigidbody rigidbody;
		public Vector3 relativeVelocity;
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);
		const float Touch = 1e-3f;
		/// <summary>Pairs in contact after the last fixed step; true for a trigger contact.</summary>
		static Dictionary<(Collider, Collider), bool> contacts = new Dictionary<(Collider, Collider), bool>();

		static Physics() { Engine.ResetStatics += contacts.Clear; }

		static IEnumerable<T> Live<T>() where T : Component
		{
			foreach (GameObject g in Engine.objects.ToList())
				if (!g.destroyed && g.activeInHierarchy)
					foreach (Component c in g.components) if (c is T t && !c.destroyed) yield return t;
		}

		/// <summary>How deep two boxes go into each other along x and y (negative: apart).</summary>
		static Vector3 Depth(Collider a, Collider b)
		{
			Vector3 d = b.Center() - a.Center(), sa = a.Size(), sb = b.Size();
			return new Vector3((Mathf.Abs(sa.x) + Mathf.Abs(sb.x)) / 2 - Mathf.Abs(d.x), (Mathf.Abs(sa.y) + Mathf.Abs(sb.y)) / 2 - Mathf.Abs(d.y), 0);
		}

		internal static void Step()
		{
			float dt = Time.fixedDeltaTime;
			foreach (Rigidbody r in Live<Rigidbody>().ToList()) r.Move(dt);
			// colliders on a body first, so each pair with at least one body is seen once
			List<(Collider c, Rigidbody r)> cols = Live<Collider>().Where(c => c.enabled).Select(c => (c, c.attachedRigidbody))
				.OrderBy(p => p.Item2 == null).ToList();
			var now = new Dictionary<(Collider, Collider), bool>();
			var messages = new List<Action>();
			for (int i = 0; i < cols.Count && cols[i].r != null; i++)
				for (int j = i + 1; j < cols.Count; j++)
				{
					var (a, ra) = cols[i];
					var (b, rb) = cols[j];
					bool trigger = a.isTrigger || b.isTrigger;
					if (ra == rb || !trigger && ra.isKinematic && (rb == null || rb.isKinematic)) continue;
					Vector3 depth = Depth(a, b);
					if (depth.x < -Touch || depth.y < -Touch) continue;
					now[(a, b)] = trigger;
					bool known = contacts.ContainsKey((a, b));
					if (trigger)
						messages.Add(() => { Send(a, known ? "OnTriggerStay" : "OnTriggerEnter", b); Send(b, known ? "OnTriggerStay" : "OnTriggerEnter", a); });
					else
					{
						Vector3 va = ra.velocity, vb = rb != null ? rb.velocity : Vector3.zero;
						if (ra.isKinematic) Push(rb, a, b, depth); else Push(ra, b, a, depth);
						if (!known) messages.Add(() =>
						{
							Send(a, "OnCollisionEnter", new Collision { gameObject = b.gameObject, collider = b, rigidbody = rb, relativeVelocity = va - vb });
							Send(b, "OnCollisionEnter", new Collision { gameObject = a.gameObject, collider = a, rigidbody = ra, relativeVelocity = vb - va });
						});
					}
				}
			var live = new HashSet<Collider>(cols.Select(p => p.c));
			foreach (var pair in contacts)
			{
				var (a, b) = pair.Key;
				if (now.ContainsKey(pair.Key) || !live.Contains(a) || !live.Contains(b)) continue;
				if (pair.Value) messages.Add(() => { Send(a, "OnTriggerExit", b); Send(b, "OnTriggerExit", a); });
				else messages.Add(() =>
				{
					Send(a, "OnCollisionExit", new Collision { gameObject = b.gameObject, collider = b, rigidbody = b.attachedRigidbody });
					Send(b, "OnCollisionExit", new Collision { gameObject = a.gameObject, collider = a, rigidbody = a.attachedRigidbody });
				});
			}
			contacts = now;
			foreach (Action m in messages) m();
		}

		/// <summary>Moves the body that owns `mine` out of `other` along the free axis it is least deep in, and
		/// stops its motion into `other` on that axis.</summary>
		static void Push(Rigidbody body, Collider other, Collider mine, Vector3 depth)
		{
			int axis = -1;
			for (int i = 0; i < 2; i++)
				if (!body.Frozen(i, false) && depth[i] > 0 && (axis < 0 || depth[i] < depth[axis])) axis = i;
			if (axis < 0) return;
			float dir = Mathf.Sign(mine.Center()[axis] - other.Center()[axis]);
			Vector3 p = body.transform.position;
			p[axis] += dir * depth[axis];
			body.transform.position = p;
			if (body.velocity[axis] * dir < 0) body.velocity[axis] = 0;
		}

		static void Send(Collider to, string method, object arg) { Engine.Send(to.gameObject, method, arg); }

		/// <summary>Once a frame: a renderer on an active object is visible when it is enabled and its box (the
		/// BoxCollider's, else position and scale) meets Camera.main's orthographic view.</summary>
		internal static void Visibility()
		{
			Camera cam = Camera.main;
			Vector3 eye = cam ? cam.transform.position : Vector3.zero;
			foreach (GameObject g in Engine.objects.ToList())
			{
				Renderer r = g.GetComponent<Renderer>();
				if (r == null) continue;
				if (g.destroyed || !g.activeInHierarchy) { r.isVisible = false; continue; }
				bool seen = false;
				if (cam && r.enabled)
				{
					Collider box = g.GetComponent<BoxCollider>();
					Vector3 c = box != null ? box.Center() : g.transform.position, s = box != null ? box.Size() : g.transform.lossyScale;
					seen = Mathf.Abs(c.x - eye.x) < Mathf.Abs(s.x) / 2 + cam.orthographicSize * cam.aspect
						&& Mathf.Abs(c.y - eye.y) < Mathf.Abs(s.y) / 2 + cam.orthographicSize;
				}
				if (seen == r.isVisible) continue;
				r.isVisible = seen;
				Engine.Send(g, seen ? "OnBecameVisible" : "OnBecameInvisible", null);
			}
		}
	}
}
