namespace League.Auto
{
	//-- Desc : the season is over: shows the season result and ends the auto play
	public class _Recharter : AutoStep
	{
		public override void Execute()
		{
			if (null != scene)
			{
				scene.OnCompleteResult();
			}

			auto.LOG(Step.Recharter, "season end");
			auto.Stop();
		}
	}
}
