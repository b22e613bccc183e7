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
