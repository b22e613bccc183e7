using System;
using UnityEngine;

/// <summary>
/// This a common class that's used to configure a segment of the chain (transform hierachy) that will be bent
/// Note that through the editor UI, the variables seen in each BendingSegment will only limit the movement
/// of this segment. It does not limit the movement of the chain (combined movement all segments).
/// </summary>
[System.Serializable]
public class BendingSegment
{
	
	//-- Public variables (shown in the editor) -------------
	
	public Transform firstTransform; // Start of the chain
	public Transform lastTransform; // End of the chain
	
	/// <summary>
	/// How much of the rotation angle will be given to this segment.
	/// More bendingMultiplier means more rotation intensity for this segment
	/// </summary>
	public float bendingMultiplier = 0.6f;
	
	/// <summary>
	/// Used to limit the difference between the current angle and the target angle,
	/// this way the angle gradually decreses as it gets closer to the target.
	/// Less maxAngleDifference means less initial rotation intensity for this segment
	/// </summary>
	public float maxAngleDifference = 30;
	
	/// <summary>
	/// Maximum angle rotation that this segment will be able to give (horizontally)
	/// </summary>
	public float maxBendingAngle = 80;
	
	/// <summary>
	/// Used to rotate faster/slower towards the target rotation
	/// Less responsiveness means a smoother movement, but also more time to reach the target
	/// </summary>
	public float responsiveness = 5;
	
	/// <summary>
	/// If the difference between the current rotation and the target rotation
	/// is less than this then this segment will be removed from the current rotation.
	/// </summary>
	public float thresholdAngleDifference;

	//-- Private variables -------------
	
	internal float angleH; // Current horizontal angle
	internal float angleV; // Current vertical angle
	
	internal Vector3 dirUp; // The direction up of the chain
	internal Vector3 referenceLookDir; // The current forward orientation
	internal Vector3 referenceUpDir; // The direction up before it's limited by maxAngleDifference
	
	internal int chainLength; // Length of the chain
	
	internal Quaternion[] origRotations; // The original rotations of the chain
}

/// <summary>
/// This class have information about a bone that's part of the spline chain, but not affected by the bending.
/// </summary>
[System.Serializable]
public class NonAffectedJoints
{
	public Transform joint; // Bone transform
	
	/// <summary>
	/// This variable defines the intensity of the correction horizontally.
	/// Values above 1 give more strength to the correction and
	/// values between 1 and 0 give less strength.
	/// This should be used only to correct/adjust situations where the character animation is too
	/// strong/weak to not make the bending work properly.
	/// </summary>
	public float effect;
}

/// <summary>
/// Bends chains of bones (a spine, a neck) so that the head looks at target.
/// Runs after the animation has posed the bones, so the bend adds to the animation.
/// </summary>
public class HeadLookController : MonoBehaviour
{
	
	//-- Public variables (shown in the editor) -------------
	
	public BendingSegment[] segments;
	public NonAffectedJoints[] nonAffectedJoints;
	
	public Vector3 target = Vector3.zero; // World position to look at
	
	//-- Private variables -------------
	
	private Quaternion[][] bentRotations; // What each chain was given last frame
	private Quaternion[] jointRotations; // Rotations of the non-affected joints before the correction
	private Quaternion[] jointBentRotations; // Rotations of the non-affected joints after the correction
	
	void Start()
	{
		bentRotations = new Quaternion[segments.Length][];
		
		foreach (BendingSegment segment in segments)
		{
			segment.chainLength = 0;
			
			if (!segment.firstTransform || !segment.lastTransform)
			{
				continue;
			}
			
			// Count the chain from its end up to its start
			int length = 1;
			Transform t = segment.lastTransform;
			while (t != segment.firstTransform && t.parent)
			{
				t = t.parent;
				length++;
			}
			
			if (t != segment.firstTransform)
			{
				Debug.LogError(name + ": " + segment.firstTransform.name + " is not a parent of " + segment.lastTransform.name + "!");
				continue;
			}
			
			segment.chainLength = length;
			segment.origRotations = new Quaternion[length];
			
			t = segment.lastTransform;
			for (int i = length - 1; i >= 0; i--)
			{
				segment.origRotations[i] = t.localRotation;
				t = t.parent;
			}
			
			// The character's forward and up, held in the space of the chain's parent
			Transform root = ChainRoot(segment);
			segment.referenceLookDir = root.InverseTransformDirection(transform.forward);
			segment.referenceUpDir = root.InverseTransformDirection(transform.up);
			segment.dirUp = transform.up;
			segment.angleH = 0;
			segment.angleV = 0;
		}
		
		for (int i = 0; i < segments.Length; i++)
		{
			bentRotations[i] = new Quaternion[segments[i].chainLength];
			StoreBent(segments[i], bentRotations[i]);
		}
		
		jointRotations = new Quaternion[nonAffectedJoints.Length];
		jointBentRotations = new Quaternion[nonAffectedJoints.Length];
		for (int i = 0; i < nonAffectedJoints.Length; i++)
		{
			if (nonAffectedJoints[i].joint)
			{
				jointRotations[i] = nonAffectedJoints[i].joint.localRotation;
				jointBentRotations[i] = jointRotations[i];
			}
		}
	}
	
	void LateUpdate()
	{
		// Take off last frame's bend where the animation did not pose the bone again
		for (int i = 0; i < segments.Length; i++)
		{
			Transform t = segments[i].lastTransform;
			for (int j = segments[i].chainLength - 1; j >= 0; j--)
			{
				if (t.localRotation == bentRotations[i][j])
				{
					t.localRotation = segments[i].origRotations[j];
				}
				else
				{
					segments[i].origRotations[j] = t.localRotation;
				}
				t = t.parent;
			}
		}
		
		for (int i = 0; i < nonAffectedJoints.Length; i++)
		{
			Transform joint = nonAffectedJoints[i].joint;
			if (!joint)
			{
				continue;
			}
			
			if (joint.localRotation == jointBentRotations[i])
			{
				joint.localRotation = jointRotations[i];
			}
			else
			{
				jointRotations[i] = joint.localRotation;
			}
		}
		
		// Bend each chain, in order, so later ones only make up what is left
		for (int i = 0; i < segments.Length; i++)
		{
			BendingSegment segment = segments[i];
			if (segment.chainLength == 0)
			{
				continue;
			}
			
			Transform root = ChainRoot(segment);
			Vector3 look = root.TransformDirection(segment.referenceLookDir).normalized;
			Vector3 up = root.TransformDirection(segment.referenceUpDir).normalized;
			Vector3 side = Vector3.Cross(up, look);
			segment.dirUp = up;
			
			// Angles to the target, horizontally around up and vertically above the horizon
			Vector3 toTarget = target - segment.lastTransform.position;
			float forwardPart = Vector3.Dot(toTarget, look);
			float sidePart = Vector3.Dot(toTarget, side);
			float targetH = Mathf.Atan2(sidePart, forwardPart) * Mathf.Rad2Deg;
			float targetV = Mathf.Atan2(Vector3.Dot(toTarget, up), Mathf.Sqrt(forwardPart * forwardPart + sidePart * sidePart)) * Mathf.Rad2Deg;
			
			targetH = Mathf.Clamp(targetH, -segment.maxBendingAngle, segment.maxBendingAngle);
			
			// Go at most maxAngleDifference towards the target, and not at all for a small difference
			float diffH = Mathf.Clamp(targetH - segment.angleH, -segment.maxAngleDifference, segment.maxAngleDifference);
			float diffV = Mathf.Clamp(targetV - segment.angleV, -segment.maxAngleDifference, segment.maxAngleDifference);
			if (Mathf.Abs(diffH) < segment.thresholdAngleDifference)
			{
				diffH = 0;
			}
			if (Mathf.Abs(diffV) < segment.thresholdAngleDifference)
			{
				diffV = 0;
			}
			
			float ease = Mathf.Clamp01(Time.deltaTime * segment.responsiveness);
			segment.angleH += diffH * ease;
			segment.angleV += diffV * ease;
			
			// The whole bend, turned then raised, spread evenly over the chain
			Quaternion turn = Quaternion.AngleAxis(segment.angleH * segment.bendingMultiplier, up);
			Quaternion bend = Quaternion.AngleAxis(-segment.angleV * segment.bendingMultiplier, turn * side) * turn;
			Quaternion part = Quaternion.Slerp(Quaternion.identity, bend, 1f / segment.chainLength);
			
			// Each bone also carries its parents' parts, so the end of the chain turns by the whole bend
			Transform t = segment.lastTransform;
			for (int j = 0; j < segment.chainLength; j++)
			{
				t.rotation = part * t.rotation;
				t = t.parent;
			}
			
			StoreBent(segment, bentRotations[i]);
		}
		
		// Turn each non-affected joint back against the horizontal bend
		for (int i = 0; i < nonAffectedJoints.Length; i++)
		{
			Transform joint = nonAffectedJoints[i].joint;
			if (!joint)
			{
				continue;
			}
			
			foreach (BendingSegment segment in segments)
			{
				if (segment.chainLength > 0)
				{
					joint.rotation = Quaternion.AngleAxis(-segment.angleH * segment.bendingMultiplier * nonAffectedJoints[i].effect, segment.dirUp) * joint.rotation;
				}
			}
			jointBentRotations[i] = joint.localRotation;
		}
	}
	
	// The transform the chain hangs from, or this object when the chain starts at the top
	private Transform ChainRoot(BendingSegment segment)
	{
		return segment.firstTransform.parent ? segment.firstTransform.parent : transform;
	}
	
	private void StoreBent(BendingSegment segment, Quaternion[] bent)
	{
		Transform t = segment.lastTransform;
		for (int j = segment.chainLength - 1; j >= 0; j--)
		{
			bent[j] = t.localRotation;
			t = t.parent;
		}
	}
}
