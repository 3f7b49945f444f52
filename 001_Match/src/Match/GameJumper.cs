using UnityEngine;

namespace Match
{
	//-- Desc : lets a network game skip the direction of a state: skipping is allowed once the state has run a short while
	public class GameJumper
	{
		private const float SkipDelay = 1f;		//!< seconds in a state before it may be skipped
		private float remainTime;

		public bool isSkip { get; private set; }

		public void Initialize()
		{
			isSkip = false;
			remainTime = 0f;
		}

		public void SetSkipDelayTime()
		{
			remainTime = SkipDelay;
		}

		public void SetSkipState(bool skip)
		{
			isSkip = skip;
		}

		public void Update()
		{
			if (remainTime <= 0f) return;
			remainTime -= Time.deltaTime;
			if (remainTime <= 0f) isSkip = true;
		}
	}
}
