// Stand-in for the Unity engine: Physics (raycasts and the step over axis-aligned boxes), Ray, RaycastHit, Collision, ContactPoint, CollisionFlags.
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	public enum CollisionFlags
	{
		None = 0,
		Sides = 1,
		Above = 2,
		Below = 4
	}

	public struct Ray
	{
		Vector3 m_Origin, m_Direction;

		public Ray(Vector3 origin, Vector3 direction)
		{
			m_Origin = origin;
			m_Direction = direction.normalized;
		}

		public Vector3 origin { get { return m_Origin; } set { m_Origin = value; } }
		public Vector3 direction { get { return m_Direction; } set { m_Direction = value.normalized; } }

		public Vector3 GetPoint(float distance)
		{
			return m_Origin + m_Direction * distance;
		}
	}

	public struct RaycastHit
	{
		public Vector3 point { get; set; }
		public Vector3 normal { get; set; }
		public float distance { get; set; }
		public Collider collider { get; internal set; }
		public Rigidbody rigidbody { get { return collider != null ? Physics.AttachedBody(collider) : null; } }

		// As in Unity: the rigidbody's transform when the collider belongs to one, else the collider's.
		public Transform transform
		{
			get
			{
				Rigidbody body = rigidbody;
				return body != null ? body.transform : collider != null ? collider.transform : null;
			}
		}
	}

	public struct ContactPoint
	{
		public Vector3 point { get; internal set; }
	}

	public class Collision
	{
		public Collider collider { get; internal set; }
		public Rigidbody rigidbody { get; internal set; }
		public GameObject gameObject { get { return collider.gameObject; } }
		public Transform transform { get { return collider.transform; } }
		public ContactPoint[] contacts { get; internal set; }
		public Vector3 relativeVelocity { get; internal set; }
		public Vector3 impactForceSum { get; internal set; }
	}

	public static class Physics
	{
		const int DefaultRaycastLayers = ~4;
		const float ContactEpsilon = 0.01f;
		static readonly Vector3 defaultGravity = new Vector3(0f, -9.81f, 0f);
		static readonly HashSet<int> ignoredLayers = new HashSet<int>();
		static List<Pair> triggerPairs = new List<Pair>();

		public static Vector3 gravity { get; set; } = defaultGravity;

		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			return Cast(ray.origin, ray.direction, 0f, out hitInfo, float.PositiveInfinity, DefaultRaycastLayers);
		}

		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance, int layerMask)
		{
			return Cast(ray.origin, ray.direction, 0f, out hitInfo, distance, layerMask);
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, float distance)
		{
			RaycastHit hit;
			return Cast(origin, direction, 0f, out hit, distance, DefaultRaycastLayers);
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, float distance, int layerMask)
		{
			RaycastHit hit;
			return Cast(origin, direction, 0f, out hit, distance, layerMask);
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance)
		{
			return Cast(origin, direction, 0f, out hitInfo, distance, DefaultRaycastLayers);
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance, int layerMask)
		{
			return Cast(origin, direction, 0f, out hitInfo, distance, layerMask);
		}

		public static bool SphereCast(Vector3 origin, float radius, Vector3 direction, out RaycastHit hitInfo, float distance, int layerMask)
		{
			// The sphere is swept as each bounds box grown by radius on every axis. Near box edges
			// and corners, this hits sooner than Unity's true sphere sweep.
			return Cast(origin, direction, radius, out hitInfo, distance, layerMask);
		}

		public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore = true)
		{
			if (ignore)
				ignoredLayers.Add(LayerPair(layer1, layer2));
			else
				ignoredLayers.Remove(LayerPair(layer1, layer2));
		}

		static int LayerPair(int a, int b)
		{
			return Math.Min(a, b) * 32 + Math.Max(a, b);
		}

		internal static bool Ignored(int a, int b)
		{
			return ignoredLayers.Contains(LayerPair(a, b));
		}

		// The nearest box (grown by radius for a sphere) along the ray; boxes holding the origin are skipped.
		static bool Cast(Vector3 origin, Vector3 direction, float radius, out RaycastHit hitInfo, float distance, int layerMask)
		{
			hitInfo = new RaycastHit();
			Vector3 d = direction.normalized;
			if (d.x == 0f && d.y == 0f && d.z == 0f)
				return false;
			Vector3 grow = new Vector3(radius, radius, radius);
			bool found = false;
			foreach (Collider c in Engine.Active<Collider>())
			{
				// Trigger colliders are never hit here, while Unity's raycasts hit triggers by
				// default. Each collider is tested only as its axis-aligned bounds box, not its
				// real shape.
				if (!c.enabled || c.isTrigger || (layerMask & (1 << c.gameObject.layer)) == 0)
					continue;
				Bounds b = c.bounds;
				Vector3 lo = b.min - grow, hi = b.max + grow;
				if (origin.x > lo.x && origin.x < hi.x && origin.y > lo.y && origin.y < hi.y && origin.z > lo.z && origin.z < hi.z)
					continue;
				float t;
				Vector3 normal;
				if (!Slab(origin, d, lo, hi, out t, out normal) || t > distance || (found && t >= hitInfo.distance))
					continue;
				hitInfo = new RaycastHit { point = origin + d * t - normal * radius, normal = normal, distance = t, collider = c };
				found = true;
			}
			return found;
		}

		static bool Slab(Vector3 o, Vector3 d, Vector3 lo, Vector3 hi, out float enter, out Vector3 normal)
		{
			enter = float.NegativeInfinity;
			normal = Vector3.zero;
			float exit = float.PositiveInfinity;
			for (int i = 0; i < 3; i++)
			{
				float oi = Axis(o, i), di = Axis(d, i), l = Axis(lo, i), h = Axis(hi, i);
				if (Math.Abs(di) < 1e-9f)
				{
					if (oi < l || oi > h)
						return false;
					continue;
				}
				float t0 = (l - oi) / di, t1 = (h - oi) / di;
				if (t0 > t1)
				{
					float s = t0;
					t0 = t1;
					t1 = s;
				}
				if (t0 > enter)
				{
					enter = t0;
					normal = new Vector3(i == 0 ? -Math.Sign(di) : 0, i == 1 ? -Math.Sign(di) : 0, i == 2 ? -Math.Sign(di) : 0);
				}
				exit = Math.Min(exit, t1);
			}
			return enter >= 0f && enter <= exit;
		}

		static float Axis(Vector3 v, int i)
		{
			return i == 0 ? v.x : i == 1 ? v.y : v.z;
		}

		internal static bool OverlapXZ(Vector3 lo, Vector3 hi, Bounds b)
		{
			Vector3 blo = b.min, bhi = b.max;
			return lo.x < bhi.x && hi.x > blo.x && lo.z < bhi.z && hi.z > blo.z;
		}

		static bool Touch(Vector3 lo, Vector3 hi, Bounds b, float eps)
		{
			Vector3 blo = b.min, bhi = b.max;
			return lo.x <= bhi.x + eps && hi.x >= blo.x - eps && lo.y <= bhi.y + eps && hi.y >= blo.y - eps && lo.z <= bhi.z + eps && hi.z >= blo.z - eps;
		}

		// A collider a body or character under root (on the given layer) collides with.
		internal static bool Solid(Collider c, Transform root, int layer)
		{
			if (c == null || !c.enabled || c.isTrigger || !c.gameObject.activeInHierarchy || Ignored(layer, c.gameObject.layer))
				return false;
			for (Transform t = c.transform; t != null; t = t.parent)
				if (t == root)
					return false;
			return true;
		}

		internal static Rigidbody AttachedBody(Collider c)
		{
			for (Transform t = c.transform; t != null; t = t.parent)
			{
				Rigidbody body = t.GetComponent<Rigidbody>();
				if (body != null)
					return body;
			}
			return null;
		}

		// The Rigidbody or CharacterController that moves a collider (on its object or a parent), or null.
		static Component Mover(Collider c)
		{
			for (Transform t = c.transform; t != null; t = t.parent)
			{
				Component m = t.GetComponent<Rigidbody>();
				if (m == null)
					m = t.GetComponent<CharacterController>();
				if (m != null)
					return m;
			}
			return null;
		}

		// Called by the core after each FixedUpdate.
		internal static void Simulate(float dt)
		{
			List<Collider> all = new List<Collider>(Engine.Active<Collider>());
			foreach (Rigidbody body in Engine.Active<Rigidbody>())
				if (body != null && body.gameObject.activeInHierarchy)
					StepBody(body, all, dt);
			Triggers();
		}

		static void StepBody(Rigidbody body, List<Collider> all, float dt)
		{
			if (body.isKinematic)
			{
				body.touching.Clear();
				return;
			}
			if (body.useGravity)
				body.velocity += gravity * dt;
			Vector3 move = body.velocity * dt;
			List<Collider> own = new List<Collider>();
			foreach (Collider c in body.GetComponentsInChildren<Collider>())
				if (c.enabled && !c.isTrigger && AttachedBody(c) == body)
					own.Add(c);
			if (own.Count == 0)
			{
				body.touching.Clear();
				body.transform.position += move;
				return;
			}
			Vector3 lo = own[0].bounds.min, hi = own[0].bounds.max;
			foreach (Collider c in own)
			{
				Bounds b = c.bounds;
				lo = new Vector3(Math.Min(lo.x, b.min.x), Math.Min(lo.y, b.min.y), Math.Min(lo.z, b.min.z));
				hi = new Vector3(Math.Max(hi.x, b.max.x), Math.Max(hi.y, b.max.y), Math.Max(hi.z, b.max.z));
			}
			int layer = body.gameObject.layer;
			float middle = (lo.y + hi.y) * 0.5f, top = float.NegativeInfinity;
			// Only landing on the top of a solid box is resolved, and only while moving down or
			// level. Sideways and upward moves pass through colliders, and bodies are never
			// rotated or bounced, unlike in Unity's rigidbody solver.
			if (move.y <= 0f)
				foreach (Collider c in all)
				{
					if (!Solid(c, body.transform, layer))
						continue;
					Bounds b = c.bounds;
					float t = b.max.y;
					if (t > top && middle >= t && lo.y + move.y < t && OverlapXZ(lo + move, hi + move, b))
						top = t;
				}
			Vector3 impact = body.velocity;
			if (!float.IsNegativeInfinity(top))
			{
				move.y = top - lo.y;
				body.velocity = new Vector3(body.velocity.x, 0f, body.velocity.z);
			}
			body.transform.position += move;
			lo += move;
			hi += move;
			HashSet<Collider> now = new HashSet<Collider>(ReferenceEqualityComparer.Instance);
			foreach (Collider c in all)
			{
				if (!Solid(c, body.transform, layer) || !Touch(lo, hi, c.bounds, ContactEpsilon))
					continue;
				now.Add(c);
				if (!body.touching.Contains(c))
					Collide(body, own, lo, hi, c, impact);
			}
			body.touching = now;
		}

		// A new contact: OnCollisionEnter to the body's scripts and to the other collider's, each told of the other.
		static void Collide(Rigidbody body, List<Collider> own, Vector3 lo, Vector3 hi, Collider other, Vector3 impact)
		{
			Bounds b = other.bounds;
			Vector3 blo = b.min, bhi = b.max;
			Vector3 ilo = new Vector3(Math.Max(lo.x, blo.x), Math.Max(lo.y, blo.y), Math.Max(lo.z, blo.z));
			Vector3 ihi = new Vector3(Math.Min(hi.x, bhi.x), Math.Min(hi.y, bhi.y), Math.Min(hi.z, bhi.z));
			Vector3 point = (ilo + ihi) * 0.5f, size = ihi - ilo, mid = (lo + hi) * 0.5f;
			// Put the point on the other's face across the thinnest axis of the overlap.
			if (size.y <= size.x && size.y <= size.z)
				point.y = mid.y >= b.center.y ? bhi.y : blo.y;
			else if (size.x <= size.z)
				point.x = mid.x >= b.center.x ? bhi.x : blo.x;
			else
				point.z = mid.z >= b.center.z ? bhi.z : blo.z;
			Rigidbody otherBody = AttachedBody(other);
			Vector3 relative = impact - (otherBody != null ? otherBody.velocity : Vector3.zero);
			Collider mine = own[0];
			foreach (Collider c in own)
				if (Touch(c.bounds.min, c.bounds.max, b, ContactEpsilon))
				{
					mine = c;
					break;
				}
			ContactPoint[] contacts = { new ContactPoint { point = point } };
			Vector3 force = impact * body.mass;
			if (otherBody != null && otherBody != body && !otherBody.isKinematic)
				foreach (Collider c in own)
					otherBody.touching.Add(c);
			// Only OnCollisionEnter is sent. This stub sends no OnCollisionStay or
			// OnCollisionExit, which Unity does.
			body.gameObject.SendMessage("OnCollisionEnter", new Collision { collider = other, rigidbody = otherBody, contacts = contacts, relativeVelocity = relative, impactForceSum = force });
			if (other != null && other.gameObject.activeInHierarchy)
				other.gameObject.SendMessage("OnCollisionEnter", new Collision { collider = mine, rigidbody = body, contacts = contacts, relativeVelocity = -relative, impactForceSum = force });
		}

		// Enter when a trigger and another collider start to overlap, Stay while they do, Exit when they stop.
		static void Triggers()
		{
			List<Collider> all = new List<Collider>();
			List<Component> movers = new List<Component>();
			foreach (Collider c in Engine.Active<Collider>())
				if (c.enabled)
				{
					all.Add(c);
					movers.Add(Mover(c));
				}
			List<Pair> now = new List<Pair>();
			HashSet<Pair> nowSet = new HashSet<Pair>();
			for (int i = 0; i < all.Count; i++)
			{
				Collider a = all[i];
				if (!a.isTrigger)
					continue;
				for (int j = 0; j < all.Count; j++)
				{
					Collider b = all[j];
					if (j == i || (b.isTrigger && j < i) || b.gameObject == a.gameObject)
						continue;
					if ((movers[i] == null && movers[j] == null) || (movers[i] != null && ReferenceEquals(movers[i], movers[j])))
						continue;
					// Overlap is tested on bounds boxes, not on the collider shapes Unity uses.
					if (Ignored(a.gameObject.layer, b.gameObject.layer) || !a.bounds.Intersects(b.bounds))
						continue;
					Pair p = new Pair(a, b);
					if (nowSet.Add(p))
						now.Add(p);
				}
			}
			HashSet<Pair> before = new HashSet<Pair>(triggerPairs);
			List<Pair> ended = triggerPairs.FindAll(p => !nowSet.Contains(p));
			triggerPairs = now;
			foreach (Pair p in ended)
				Send(p, "OnTriggerExit");
			foreach (Pair p in now)
				Send(p, before.Contains(p) ? "OnTriggerStay" : "OnTriggerEnter");
		}

		static void Send(Pair p, string message)
		{
			if (Live(p.a))
				p.a.gameObject.SendMessage(message, p.b);
			if (Live(p.b))
				p.b.gameObject.SendMessage(message, p.a);
		}

		static bool Live(Collider c)
		{
			return c.gameObject != null && c.gameObject.activeInHierarchy;
		}

		// Back to the initial state: no trigger pairs, no ignored layers, Unity's gravity.
		internal static void Reset()
		{
			gravity = defaultGravity;
			ignoredLayers.Clear();
			triggerPairs = new List<Pair>();
		}

		// An unordered pair of colliders, compared by reference.
		struct Pair : IEquatable<Pair>
		{
			public readonly Collider a, b;

			public Pair(Collider a, Collider b)
			{
				this.a = a;
				this.b = b;
			}

			public bool Equals(Pair o)
			{
				return (ReferenceEquals(a, o.a) && ReferenceEquals(b, o.b)) || (ReferenceEquals(a, o.b) && ReferenceEquals(b, o.a));
			}

			public override bool Equals(object o)
			{
				return o is Pair && Equals((Pair)o);
			}

			public override int GetHashCode()
			{
				return RuntimeHelpers.GetHashCode(a) ^ RuntimeHelpers.GetHashCode(b);
			}
		}
	}
}
