using UnityEngine;

/// <summary>
/// Head-look component of a player model (newer than Match.AI.AIHeadLookAt): turns the model's head toward TargetPosition while enabled.
/// </summary>
public class PerfectLookAt : MonoBehaviour
{
	public Vector3 TargetPosition;	//!< world point the head looks at
}
