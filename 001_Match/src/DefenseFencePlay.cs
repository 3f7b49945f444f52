/*
 * Holds a direct-catch flag and four timing values for a fence play, with no behaviour of its own.
 */
using UnityEngine;

public class DefenseFencePlay {
	public bool DirectCatch;
	public float FirstStopTime;
	public float CatchStartTime;
	public float CatchReachTime;
	public float CatchTime;

	public DefenseFencePlay()
	{
	}
}
