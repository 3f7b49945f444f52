namespace League.Auto
{
	//-- Desc : keeps the result on view for the configured time, then goes on to the next round
	public class _MatchResultEx : AutoStep
	{
		private ExpireTimer viewTimer = new ExpireTimer();

		public override void Enter()
		{
			viewTimer.Active(auto.autoCfg.resultViewTime);
		}

		public override void Execute()
		{
			if (viewTimer.isExpire)
			{
				auto.Next(Step.NextRound);
			}
		}
	}
}
