namespace League.Auto
{
	//-- Desc : where the season stands: over (its result taken) ends the auto play, a series' end (pennant race or post
	//          season) goes to its reward (Recharter), else the match check
	public class _RoundCheck : AutoStep
	{
		public override void Execute()
		{
			// 리그 씬에서만 진행.
			if (null == scene)
			{
				return;
			}

			if (LeagueSeason.ProgressState.Result <= leagueMgr.leagueState)
			{
				auto.LOG(Step.RoundCheck, "season end");
				auto.Stop();
				return;
			}

			switch (scheduleMgr.seriesType)
			{
				case LeagueSeason.SeriesType.PennantResult:
					auto.Next(Step.Recharter);
					break;
				default:
					auto.Next(Step.MatchCheck);
					break;
			}
		}
	}
}
