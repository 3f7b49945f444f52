namespace League.Auto
{
	//-- Desc : the match is over: logs the score, then shows the result (config) or goes on to the next round
	public class _MatchResult : AutoStep
	{
		public override void Execute()
		{
			Match.DataManager dataMgr = scheduleMgr.matchDataMgr;
			if (null != dataMgr && null != dataMgr.gameResult)
			{
				auto.LOG(Step.MatchResult, string.Format("{0} : {1}", dataMgr.gameResult.awayScore, dataMgr.gameResult.homeScore));
			}

			auto.Next(auto.autoCfg.matchResult ? Step.MatchResultEx : Step.NextRound);
		}
	}
}
