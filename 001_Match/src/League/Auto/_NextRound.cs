namespace League.Auto
{
	//-- Desc : moves the league on to its next round (config), then starts the next play
	public class _NextRound : AutoStep
	{
		public override void Execute()
		{
			if (!auto.autoCfg.isNextRound || null == scene)
			{
				auto.Stop();
				return;
			}

			scene.OnNextRound(LeagueSeason.SeriesType.PennantResult == scheduleMgr.seriesType);
			auto.Next(Step.Entry);
		}
	}
}
