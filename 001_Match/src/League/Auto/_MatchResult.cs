namespace League.Auto
{
	//-- Desc : the match is over: logs the user's match and its score, then shows the result (config) or goes on to the next round
	public class _MatchResult : AutoStep
	{
		public override void Execute()
		{
			LeagueSeason.MatchPlay userMatch = scheduleMgr.GetUserMatchPlay();
			if (null != userMatch)
			{
				auto.LOG(Step.MatchResult, League.Utility.GetMatchString(userMatch.matchInfo));
			}

			auto.Next(auto.autoCfg.matchResult ? Step.MatchResultEx : Step.NextRound);
		}
	}
}
