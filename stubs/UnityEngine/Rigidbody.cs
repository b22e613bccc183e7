// Stand-in for the Unity engine: Rigidbody, a body moved by gravity and its velocity each physics step.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Rigidbody : Component
	{
		internal HashSet<Collider> touching = new HashSet<Collider>(ReferenceEqualityComparer.Instance);

		public float mass { get; set; } = 1f;
		public bool isKinematic { get; set; }
		public bool useGravity { get; set; } = true;
		public Vector3 velocity { get; set; }

		// Unity's default force mode: the force acts over one fixed step.
		public void AddForce(Vector3 force)
		{
			if (!isKinematic && mass > 0f)
				velocity += force / mass * Time.fixedDeltaTime;
		}

		internal override void OnInstantiated()
		{
			touching = new HashSet<Collider>(ReferenceEqualityComparer.Instance);
		}
	}
}
