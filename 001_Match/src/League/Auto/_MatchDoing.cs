using UnityEngine;

namespace League.Auto
{
	//-- Desc : waits while the match is played; when it has a result the normal speed comes back
	public class _MatchDoing : AutoStep
	{
		public override void Execute()
		{
			LeagueSeason.MatchState state = scheduleMgr.matchState;
			if (LeagueSeason.MatchState.Finish != state && LeagueSeason.MatchState.Result != state)
			{
				return;
			}

			Time.timeScale = 1.0f;
			auto.Next(Step.MatchResult);
		}
	}
}
