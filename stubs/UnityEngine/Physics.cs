// Stand-in for Unity's physics, plain: Rigidbody gravity and velocity, Box and Sphere colliders as world
// boxes and spheres (rotation ignored), trigger pairs raising OnTriggerEnter/OnTriggerExit on both sides,
// solid contacts raising OnCollisionEnter/OnCollisionStay and keeping a body from sinking into the other.
// No friction, bounce or rotation. Steps are cut short enough that a fast body cannot pass a thin collider.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool isKinematic;
		public bool useGravity = true;

		public Vector3 position
		{
			get { return transform.position; }
			set { transform.position = value; }
		}
	}

	public class Collider : Component
	{
		public bool isTrigger;
		bool enabledValue = true;

		public bool enabled { get { return enabledValue; } set { enabledValue = value; } }

		public Rigidbody attachedRigidbody
		{
			get
			{
				for (Transform t = transform; t != null; t = t.parent)
				{
					Rigidbody r = t.GetComponent<Rigidbody>();
					if (r != null) return r;
				}
				return null;
			}
		}

		internal virtual Vector3 Center { get { return transform.position; } }
		internal virtual Vector3 HalfSize { get { return Vector3.zero; } }
		internal virtual float Radius { get { return -1f; } }
	}

	public sealed class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;

		internal override Vector3 Center { get { return transform.TransformPoint(center); } }

		internal override Vector3 HalfSize
		{
			get
			{
				Vector3 s = Vector3.Scale(size, transform.lossyScale) * 0.5f;
				return new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z));
			}
		}
	}

	public sealed class SphereCollider : Collider
	{
		public Vector3 center;
		public float radius = 0.5f;

		internal override Vector3 Center { get { return transform.TransformPoint(center); } }

		internal override float Radius
		{
			get
			{
				Vector3 s = transform.lossyScale;
				return radius * Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z)));
			}
		}

		internal override Vector3 HalfSize { get { float r = Radius; return new Vector3(r, r, r); } }
	}

	public class Collision
	{
		/// <summary>
		/// Only the other object is given here, while Unity's Collision also carries the collider,
		/// rigidbody, contacts and relative velocity.
		/// </summary>
		public GameObject gameObject { get; internal set; }
	}

	public sealed class Physics
	{
		internal const float FixedStep = 0.02f;
		const float MaxMove = 0.05f;

		public static Vector3 gravity = new Vector3(0, -9.81f, 0);

		static HashSet<Tuple<Collider, Collider>> touching = new HashSet<Tuple<Collider, Collider>>();

		internal static void Reset()
		{
			touching.Clear();
			gravity = new Vector3(0, -9.81f, 0);
		}

		internal static void Step(float dt)
		{
			List<Collider> colliders = new List<Collider>();
			List<Rigidbody> bodies = new List<Rigidbody>();
			foreach (GameObject g in Engine.objects)
			{
				if (!g.activeInHierarchy) continue;
				foreach (Component c in g.components)
				{
					if (c.destroyed) continue;
					if (c is Collider && ((Collider)c).enabled) colliders.Add((Collider)c);
					if (c is Rigidbody && !((Rigidbody)c).isKinematic) bodies.Add((Rigidbody)c);
				}
			}
			float fastest = 0;
			foreach (Rigidbody b in bodies)
			{
				Vector3 v = b.velocity;
				if (b.useGravity) v = v + gravity * dt;
				fastest = Math.Max(fastest, v.magnitude * dt);
			}
			int steps = Math.Min(50, Math.Max(1, (int)Math.Ceiling(fastest / MaxMove)));
			float h = dt / steps;
			for (int s = 0; s < steps; s++)
			{
				foreach (Rigidbody b in bodies)
				{
					if (b.destroyed || b.isKinematic) continue;
					if (b.useGravity) b.velocity = b.velocity + gravity * h;
					b.position = b.position + b.velocity * h;
				}
				// Contacts runs once per substep, so a touching pair can get OnCollisionStay
				// several times in one Step, where Unity sends it once per physics step.
				Contacts(colliders);
			}
		}

		static void Contacts(List<Collider> colliders)
		{
			HashSet<Tuple<Collider, Collider>> now = new HashSet<Tuple<Collider, Collider>>();
			List<Action> messages = new List<Action>();
			for (int i = 0; i < colliders.Count; i++)
			{
				for (int j = i + 1; j < colliders.Count; j++)
				{
					Collider a = colliders[i], b = colliders[j];
					if (a.destroyed || b.destroyed || !a.enabled || !b.enabled) continue;
					Rigidbody ra = a.attachedRigidbody, rb = b.attachedRigidbody;
					if ((ra == null && rb == null) || (ra != null && ra == rb)) continue;
					bool trigger = a.isTrigger || b.isTrigger;
					bool dynamic = (ra != null && !ra.isKinematic) || (rb != null && !rb.isKinematic);
					if (!trigger && !dynamic) continue;
					Vector3 push;
					if (!Overlap(a, b, out push)) continue;
					Tuple<Collider, Collider> pair = Tuple.Create(a, b);
					now.Add(pair);
					bool entered = !touching.Contains(pair);
					if (trigger)
					{
						// A trigger pair gets only OnTriggerEnter here, where Unity also sends
						// OnTriggerStay each physics step while the pair overlaps.
						if (entered) messages.Add(() => { Raise(a, "OnTriggerEnter", b); Raise(b, "OnTriggerEnter", a); });
						continue;
					}
					Separate(ra, rb, push);
					string message = entered ? "OnCollisionEnter" : "OnCollisionStay";
					messages.Add(() =>
					{
						Raise(a, message, new Collision { gameObject = b.gameObject });
						Raise(b, message, new Collision { gameObject = a.gameObject });
					});
				}
			}
			foreach (Tuple<Collider, Collider> old in touching)
			{
				if (now.Contains(old) || old.Item1.destroyed || old.Item2.destroyed || !old.Item1.enabled || !old.Item2.enabled) continue;
				if (!old.Item1.gameObject.activeInHierarchy || !old.Item2.gameObject.activeInHierarchy) continue;
				// Solid pairs that part send nothing here, where Unity sends OnCollisionExit.
				if (!old.Item1.isTrigger && !old.Item2.isTrigger) continue;
				Collider a = old.Item1, b = old.Item2;
				messages.Add(() => { Raise(a, "OnTriggerExit", b); Raise(b, "OnTriggerExit", a); });
			}
			touching = now;
			foreach (Action m in messages) m();
		}

		// Trigger and collision messages reach the scripts of the collider's object, enabled or not, as in Unity.
		static void Raise(Collider c, string message, object arg)
		{
			if (c.destroyed || !c.gameObject.activeInHierarchy) return;
			foreach (Component comp in c.gameObject.components.ToArray())
			{
				MonoBehaviour mb = comp as MonoBehaviour;
				if (mb != null && mb.awoken && !mb.destroyed) Engine.Send(mb, message, arg);
			}
		}

		// True when the two overlap; push is how far b must move (or a move back) to part them.
		static bool Overlap(Collider a, Collider b, out Vector3 push)
		{
			push = Vector3.zero;
			Vector3 ca = a.Center, cb = b.Center;
			if (a.Radius >= 0 && b.Radius >= 0)
			{
				Vector3 d = cb - ca;
				float reach = a.Radius + b.Radius, dist = d.magnitude;
				if (dist >= reach) return false;
				push = (dist > 1e-5f ? d / dist : Vector3.up) * (reach - dist);
				return true;
			}
			Vector3 ha = a.HalfSize, hb = b.HalfSize;
			float ox = ha.x + hb.x - Math.Abs(cb.x - ca.x);
			float oy = ha.y + hb.y - Math.Abs(cb.y - ca.y);
			float oz = ha.z + hb.z - Math.Abs(cb.z - ca.z);
			if (ox <= 0 || oy <= 0 || oz <= 0) return false;
			if (a.Radius >= 0 || b.Radius >= 0)
			{
				// A sphere against a box: the sphere's centre against the nearest point of the box.
				Collider sphere = a.Radius >= 0 ? a : b, box = sphere == a ? b : a;
				Vector3 c = sphere.Center, bc = box.Center, hs = box.HalfSize;
				Vector3 near = new Vector3(Mathf.Clamp(c.x, bc.x - hs.x, bc.x + hs.x), Mathf.Clamp(c.y, bc.y - hs.y, bc.y + hs.y), Mathf.Clamp(c.z, bc.z - hs.z, bc.z + hs.z));
				if ((c - near).sqrMagnitude >= sphere.Radius * sphere.Radius) return false;
			}
			if (ox <= oy && ox <= oz) push = new Vector3(cb.x >= ca.x ? ox : -ox, 0, 0);
			else if (oy <= oz) push = new Vector3(0, cb.y >= ca.y ? oy : -oy, 0);
			else push = new Vector3(0, 0, cb.z >= ca.z ? oz : -oz);
			return true;
		}

		// Moves the moving body out along push and stops its motion into the other.
		static void Separate(Rigidbody ra, Rigidbody rb, Vector3 push)
		{
			Rigidbody mover = rb != null && !rb.isKinematic ? rb : ra;
			Vector3 move = mover == rb ? push : -push;
			mover.position = mover.position + move;
			Vector3 n = move.normalized;
			float into = Vector3.Dot(mover.velocity, n);
			if (into < 0) mover.velocity = mover.velocity - n * into;
		}
	}
}
