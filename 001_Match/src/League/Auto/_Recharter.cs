namespace League.Auto
{
	//-- Desc : the pennant race is over: its reward is asked for, and once its result is shown the league goes on to the post season
	public class _Recharter : AutoStep
	{
		public override void Enter()
		{
			if (null != scene && LeagueSubScene.Type.Finish != scene.sceneMgr.currentScene)
			{
				scene.ChangeSubScene(LeagueSubScene.Type.Finish);
			}
		}

		public override void Execute()
		{
			LeagueResultBoxUI box = MainUI.GetUI<LeagueResultBoxUI>(UI.LeagueResultBoxUI);
			if (null == scene || null == box || !box.gameObject.activeSelf)
			{
				return;
			}

			auto.LOG(Step.Recharter, scheduleMgr.seriesType.ToString());
			scene.OnCompleteResult();
			auto.Next(Step.RoundCheck);
		}
	}
}
