using UnityEngine;

/// <summary>
/// Keeps a player's transform upright: each Update levels its rotation to the yaw it faces.
/// </summary>
public class AIRotator
{
	private Transform target;	//!< transform turned

	public void SetTarget(Transform t)
	{
		target = t;
	}

	public void Update()
	{
		if (null == target)
			return;

		Vector3 euler = target.rotation.eulerAngles;
		target.rotation = Quaternion.Euler(0.0f, euler.y, 0.0f);
	}
}
