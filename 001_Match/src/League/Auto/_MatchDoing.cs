using UnityEngine;

namespace League.Auto
{
	//-- Desc : waits while the match is played and its end goes to the server; once the round's result is back the normal speed comes back
	public class _MatchDoing : AutoStep
	{
		public override void Execute()
		{
			if (LeagueSeason.MatchState.Result != scheduleMgr.matchState)
			{
				return;
			}

			Time.timeScale = 1.0f;
			auto.Next(Step.MatchResult);
		}
	}
}
