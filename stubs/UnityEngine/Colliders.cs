// Stand-in for the Unity engine: colliders as axis-aligned boxes (Collider, BoxCollider, SphereCollider, CharacterController).
using System;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled { get; set; } = true;
		public bool isTrigger { get; set; }

		// World box: the collider's center through the transform, sizes by the absolute lossy scale, rotation ignored.
		public Bounds bounds
		{
			get
			{
				Vector3 s = transform.lossyScale;
				return WorldBounds(new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z)));
			}
		}

		internal virtual Bounds WorldBounds(Vector3 scale)
		{
			return new Bounds(transform.position, Vector3.zero);
		}

		public Vector3 ClosestPointOnBounds(Vector3 position)
		{
			return bounds.ClosestPoint(position);
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 center { get; set; } = Vector3.zero;
		public Vector3 size { get; set; } = new Vector3(1f, 1f, 1f);

		internal override Bounds WorldBounds(Vector3 scale)
		{
			return new Bounds(transform.TransformPoint(center), Vector3.Scale(size, scale));
		}
	}

	public class SphereCollider : Collider
	{
		public Vector3 center { get; set; } = Vector3.zero;
		public float radius { get; set; } = 0.5f;

		internal override Bounds WorldBounds(Vector3 scale)
		{
			float d = 2f * Math.Abs(radius) * Math.Max(scale.x, Math.Max(scale.y, scale.z));
			return new Bounds(transform.TransformPoint(center), new Vector3(d, d, d));
		}
	}

	public class CharacterController : Collider
	{
		const float Skin = 0.08f, GroundEpsilon = 0.01f;
		bool grounded;

		public Vector3 center { get; set; } = Vector3.zero;
		public float height { get; set; } = 2f;
		public float radius { get; set; } = 0.5f;
		public bool isGrounded { get { return grounded; } }

		internal override Bounds WorldBounds(Vector3 scale)
		{
			float d = 2f * Math.Abs(radius) * Math.Max(scale.x, scale.z);
			float h = Math.Max(Math.Abs(height) * scale.y, d);
			return new Bounds(transform.TransformPoint(center), new Vector3(d, h, d));
		}

		// Moves by motion; the bottom stops on the top of a solid collider under it. No sliding, no walls.
		public CollisionFlags Move(Vector3 motion)
		{
			Bounds before = bounds;
			Vector3 lo = before.min + motion, hi = before.max + motion;
			float top = float.NegativeInfinity;
			foreach (Collider c in Engine.Active<Collider>())
			{
				if (!Physics.Solid(c, transform, gameObject.layer))
					continue;
				Bounds b = c.bounds;
				float t = b.max.y;
				if (t > top && t <= before.min.y + Skin && lo.y <= t + GroundEpsilon && Physics.OverlapXZ(lo, hi, b))
					top = t;
			}
			grounded = !float.IsNegativeInfinity(top);
			if (grounded)
				motion.y += top - lo.y;
			transform.position += motion;
			// Only Below or None comes back here, where Unity also reports Sides and Above when
			// the move hits walls or ceilings.
			return grounded ? CollisionFlags.Below : CollisionFlags.None;
		}
	}
}
