/*
 * The ball's physics component in play (BallManager, defence): the precomputed bounce-and-roll path of OldBallPhysics,
 * with the fence impact read under the names the defence code uses.
 */

/// <summary>
/// Newer build of OldBallPhysics; DefenseTestScene launches both side by side.
/// </summary>
public class BallPhysics : OldBallPhysics
{
	/// <summary>Where the ball first comes down.</summary>
	public UnityEngine.Vector3 GetImpactPosition() { return GetImpactPosition(0); }

	/// <summary>Path time of the first impact.</summary>
	public float GetImpactTime() { return GetImpactTime(0); }

	/// <summary>Path time at which the ball hits the fence (0 when it does not).</summary>
	public float GetFenceImpactTime() { return GetFenseImpactTime(); }

	/// <summary>Force the ball carries when it hits the fence.</summary>
	public float GetFenceImpactForce() { return GetFenseImpactForce(); }
}
