namespace League.Auto
{
	//-- Desc : is the user's match of this round ready to start (lobby or match main): then start it, else look again
	//          (a post season round without the user is simulated by the league scene itself)
	public class _MatchCheck : AutoStep
	{
		public override void Execute()
		{
			LeagueSeason.MatchPlay userMatch = scheduleMgr.GetUserMatchPlay();
			LeagueSubScene.Type current = scene.sceneMgr.currentScene;
			bool isReady = (LeagueSubScene.Type.Lobby == current || LeagueSubScene.Type.MatchMain == current);
			if (isReady && null != userMatch && !userMatch.IsExitsResult())
			{
				auto.Next(Step.MatchStart);
			}
			else
			{
				auto.Next(Step.RoundCheck);
			}
		}
	}
}
