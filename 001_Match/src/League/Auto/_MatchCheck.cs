namespace League.Auto
{
	//-- Desc : does the user's team play in this round: then start the match, else go on to the next round
	public class _MatchCheck : AutoStep
	{
		public override void Execute()
		{
			bool isRoundEnd = (LeagueSeason.MatchState.Result == scheduleMgr.matchState);
			if (!isRoundEnd && null != scheduleMgr.GetUserMatchPlay())
			{
				auto.Next(Step.MatchStart);
			}
			else
			{
				auto.LOG(Step.MatchCheck, "no user match");
				auto.Next(Step.NextRound);
			}
		}
	}
}
