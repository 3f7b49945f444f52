namespace League.Auto
{
	//-- Desc : moves the league on from the round's result to its next round (config), then starts the next play
	public class _NextRound : AutoStep
	{
		public override void Execute()
		{
			LeagueMatchResultScene resultScene = (null == scene) ? null : scene.sceneMgr.GetCurrentScene<LeagueMatchResultScene>(LeagueSubScene.Type.MatchResult);
			if (!auto.autoCfg.isNextRound || null == resultScene)
			{
				auto.Stop();
				return;
			}

			resultScene.OnNext();
			auto.Next(Step.Entry);
		}
	}
}
