using UnityEngine;

namespace League.Auto
{
	//-- Desc : starts the user's match at the auto speed
	public class _MatchStart : AutoStep
	{
		public override void Execute()
		{
			if (null == scene)
			{
				auto.Break();
				return;
			}

			Time.timeScale = auto.autoCfg.timeScale;
			auto.LOG(Step.MatchStart, string.Format("match {0} start", scheduleMgr.GetMatchNo()));
			scene.OnMatchStart();
			auto.Next(Step.MatchDoing);
		}
	}
}
