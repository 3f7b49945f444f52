using UnityEngine;

namespace Match
{
	//-- Desc : one pitch of the current at-bat: the pitch, where it crossed the plate and what came of it
	public class PitchingData
	{
		public int pitchTID;
		public Vector3 position;		//!< ball position at the plate
		public HitResult hitResult;

		public PitchingData(int pitchTID, Vector3 position, HitResult hitResult)
		{
			this.pitchTID = pitchTID;
			this.position = position;
			this.hitResult = hitResult;
		}
	}
}
