namespace League.Auto
{
	//-- Desc : where the season stands: its end goes to Recharter, a pennant result on to the next round, else the match check
	public class _RoundCheck : AutoStep
	{
		public override void Execute()
		{
			// 리그 씬에서만 진행.
			if (null == scene)
			{
				return;
			}

			switch (scheduleMgr.seriesType)
			{
				case LeagueSeason.SeriesType.SeriesResult:
				case LeagueSeason.SeriesType.SeasonResult:
				case LeagueSeason.SeriesType.SeasonEnd:
					auto.Next(Step.Recharter);
					break;
				case LeagueSeason.SeriesType.PennantResult:
					auto.Next(Step.NextRound);
					break;
				default:
					auto.Next(Step.MatchCheck);
					break;
			}
		}
	}
}
