using UnityEngine;

namespace League.Auto
{
	//-- Desc : asks for the user's match as a quick one from the match main screen (at the auto speed when it is played)
	public class _MatchStart : AutoStep
	{
		public override void Execute()
		{
			if (null == scene)
			{
				auto.Break();
				return;
			}

			if (LeagueSubScene.Type.MatchMain != scene.sceneMgr.currentScene)
			{
				scene.ChangeSubScene(LeagueSubScene.Type.MatchMain);
			}

			Time.timeScale = auto.autoCfg.timeScale;
			auto.LOG(Step.MatchStart, string.Format("match {0} start", scheduleMgr.GetMatchNo()));
			scene.sceneMgr.GetCurrentScene<LeagueMatchMainScene>(LeagueSubScene.Type.MatchMain).OnMatchStart(Match.PlayType.Quick);
			auto.Next(Step.MatchDoing);
		}
	}
}
