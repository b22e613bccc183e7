// Stand-in for the Unity engine: Transform, the position, rotation and scale of an object and its place among parents.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Tests Game.Tests ActivationTests.cs: see 428. (placeholder removed)
	/// </summary>
	public class Transform : Component, IEnumerable
	{
		internal Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();

		public Vector3 localPosition = Vector3.zero;
		Quaternion localRot = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);

		public Quaternion localRotation
		{
			get { return localRot; }
			set { localRot = value; }
		}

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 worldPosition = position;
				Quaternion worldRotation = rotation;
				Vector3 worldScale = lossyScale;
				if (parentTransform != null)
					parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null)
					value.children.Add(this);
				position = worldPosition;
				rotation = worldRotation;
				Vector3 parentScale = value != null ? value.lossyScale : new Vector3(1, 1, 1);
				localScale = new Vector3(Divide(worldScale.x, parentScale.x), Divide(worldScale.y, parentScale.y), Divide(worldScale.z, parentScale.z));
			}
		}

		static float Divide(float a, float b)
		{
			return b == 0 ? 0 : a / b;
		}

		public Vector3 position
		{
			get { return parentTransform != null ? parentTransform.TransformPoint(localPosition) : localPosition; }
			set { localPosition = parentTransform != null ? parentTransform.InverseTransformPoint(value) : value; }
		}

		public Quaternion rotation
		{
			get { return parentTransform != null ? parentTransform.rotation * localRot : localRot; }
			set { localRot = parentTransform != null ? Quaternion.Inverse(parentTransform.rotation) * value : value; }
		}

		public Vector3 lossyScale
		{
			get { return parentTransform != null ? Vector3.Scale(parentTransform.lossyScale, localScale) : localScale; }
		}

		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public Vector3 right { get { return rotation * Vector3.right; } }
		public Vector3 up { get { return rotation * Vector3.up; } }
		public int childCount { get { return children.Count; } }

		public Vector3 TransformPoint(Vector3 point)
		{
			Vector3 local = localPosition + localRot * Vector3.Scale(localScale, point);
			return parentTransform != null ? parentTransform.TransformPoint(local) : local;
		}

		public Vector3 InverseTransformPoint(Vector3 point)
		{
			Vector3 local = parentTransform != null ? parentTransform.InverseTransformPoint(point) : point;
			Vector3 unscaled = Quaternion.Inverse(localRot) * (local - localPosition);
			return new Vector3(Divide(unscaled.x, localScale.x), Divide(unscaled.y, localScale.y), Divide(unscaled.z, localScale.z));
		}

		public Vector3 TransformDirection(Vector3 direction)
		{
			return rotation * direction;
		}

		public Vector3 InverseTransformDirection(Vector3 direction)
		{
			return Quaternion.Inverse(rotation) * direction;
		}

		public void LookAt(Vector3 worldPosition)
		{
			Vector3 direction = worldPosition - position;
			if (direction != Vector3.zero)
				rotation = Quaternion.LookRotation(direction, Vector3.up);
		}

		public void LookAt(Transform target)
		{
			LookAt(target.position);
		}

		// Rotates in local space, by degrees.
		public void Rotate(float xAngle, float yAngle, float zAngle)
		{
			localRot = localRot * Quaternion.Euler(xAngle, yAngle, zAngle);
		}

		public void Rotate(Vector3 axis, float angle)
		{
			localRot = localRot * Quaternion.AngleAxis(angle, axis);
		}

		// Rotates about a local axis, by radians.
		public void RotateAroundLocal(Vector3 axis, float angle)
		{
			Rotate(axis, angle * Mathf.Rad2Deg);
		}

		public void Translate(Vector3 translation)
		{
			position += TransformDirection(translation);
		}

		/// <summary>
		/// In this stub only a direct child whose name equals the string exactly is returned, and
		/// anything deeper gives null. Unity's Find instead takes a slash-separated path such as
		/// "a/b" that can reach grandchildren.
		/// </summary>
		public Transform FindChild(string name)
		{
			foreach (Transform child in children)
				if (child.name == name)
					return child;
			return null;
		}

		public Transform GetChild(int index)
		{
			return children[index];
		}

		public IEnumerator GetEnumerator()
		{
			return children.ToArray().GetEnumerator();
		}
	}
}
