using UnityEngine;

namespace Match
{
	//-- Desc : forces the next pitch and hit (highlight and simulated play): the AI takes these instead of its own choice while active
	public class GameForceSystem
	{
		public class PitchForce
		{
			public bool isForcePitch;			//!< pitchType and pitchPosition are forced
			public bool isForceRelease;		//!< pitchRelease is forced
			public bool isBalls;				//!< the pitch is a ball
			public bool isHitByPitch;			//!< the pitch hits the batter
			public PitchType pitchType;
			public Vector2 pitchPosition;
			public PitchRelease pitchRelease;

			public void Reset()
			{
				isForcePitch = isForceRelease = isBalls = isHitByPitch = false;
				pitchType = default(PitchType);
				pitchPosition = Vector2.zero;
				pitchRelease = default(PitchRelease);
			}
		}

		public class HitForce
		{
			public bool isForceHit;			//!< the batter hits with the values below
			public bool isHitMiss;			//!< the batter misses
			public Vector3 hitPosition;
			public float LHValue;
			public float LRValue;
			public float hitForce;

			public void Reset()
			{
				isForceHit = isHitMiss = false;
				hitPosition = Vector3.zero;
				LHValue = LRValue = hitForce = 0f;
			}

			public override string ToString()
			{
				return string.Format("force:{0} miss:{1} pos:{2} LH:{3} LR:{4} power:{5}", isForceHit, isHitMiss, hitPosition, LHValue, LRValue, hitForce);
			}
		}

		public bool isActive { get; private set; }
		public PitchForce pitchForce { get; private set; }
		public HitForce hitForce { get; private set; }

		public GameForceSystem()
		{
			pitchForce = new PitchForce();
			hitForce = new HitForce();
		}

		public void Start() { isActive = true; }

		public void End()
		{
			isActive = false;
			Reset();
		}

		public void Reset()
		{
			pitchForce.Reset();
			hitForce.Reset();
		}
	}
}
