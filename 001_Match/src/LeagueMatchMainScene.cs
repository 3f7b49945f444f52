using UnityEngine;

//-- Desc : before the user's league match: asks the server to start it (pennant race or post season), played or quick;
//          after the pennant race's last round it goes on to the pennant race's result
public class LeagueMatchMainScene : LeagueSubScene
{
	public LeagueMatchMainScene(LeagueScene root, Type type, bool bRootScene, bool bBackScene)
		: base(root, type, bRootScene, bBackScene) { }

	public LeagueMatchMainSceneUI subSceneUI { get; private set; }

	public override void Enter()
	{
		base.Enter();

		subSceneUI = (null == sceneUI) ? null : sceneUI.ActiveSubSceneUI<LeagueMatchMainSceneUI>(LeagueSceneUI.UIType.MatchMain, true);
		if (null != subSceneUI)
		{
			subSceneUI.onMatchStart = OnMatchStart;
			subSceneUI.Apply();
		}

		MainTopUI.Active(940001, OnBack, null);
	}

	public override void Exit()
	{
		subSceneUI = null;
		if (null != sceneUI)
			sceneUI.InactiveSubSceneUI<LeagueMatchMainSceneUI>(LeagueSceneUI.UIType.MatchMain);

		MainTopUI.Hide();

		base.Exit();
	}

	public override bool Back()
	{
		scene.ChangeSubScene(LeagueSubScene.Type.Lobby);
		return true;
	}

	// 경기 시작 요청 (응답에서 LeagueScene.OnMatchStart)
	public void OnMatchStart(Match.PlayType playType)
	{
		if (scheduleMgr.seriesType == LeagueSeason.SeriesType.PennantResult)
		{
			scene.ChangeSubScene(LeagueSubScene.Type.Finish);
			return;
		}

		scheduleMgr.ApplyPlayType(playType, playType);
		if (scheduleMgr.isPennantRace)
		{
			sceneProtocol.OnSend_R_LEAGUE_PENNANTRACE_MATCHSTART(playType, 0, 0);
			return;
		}

		LeagueSeason.MatchPlay userMatch = scheduleMgr.GetUserMatchPlay();
		if (null == userMatch)
		{
			Debug.LogErrorFormat("[LEAGUE] no user match : {0}", scheduleMgr.seriesType);
			return;
		}
		sceneProtocol.OnSend_R_LEAGUE_POSTSEASON_MATCHSTART(playType, 0, userMatch.awayTeamTID, userMatch.homeTeamTID, 0);
	}

	void OnBack()
	{
		Back();
	}
}
