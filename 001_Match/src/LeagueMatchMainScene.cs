using UnityEngine;

//-- Desc : before the user's league match: asks the server to start it (pennant race or post season)
public class LeagueMatchMainScene : LeagueSubScene
{
	public LeagueMatchMainScene(LeagueScene root, Type type, bool bRootScene, bool bBackScene)
		: base(root, type, bRootScene, bBackScene) { }

	public override void Enter()
	{
		base.Enter();

		MainTopUI.Active(940001, OnBack, null);
	}

	public override void Exit()
	{
		MainTopUI.Hide();

		base.Exit();
	}

	public override bool Back()
	{
		scene.ChangeSubScene(LeagueSubScene.Type.Lobby);
		return true;
	}

	// 경기 시작 요청 (응답에서 LeagueScene.OnMatchStart)
	public void OnMatchStart(int uniformTID = 0, int itemUID = 0)
	{
		if (scheduleMgr.isPennantRace)
		{
			sceneProtocol.OnSend_R_LEAGUE_PENNANTRACE_MATCHSTART(scheduleMgr.playType, uniformTID, itemUID);
			return;
		}

		LeagueSeason.MatchPlay userMatch = scheduleMgr.GetUserMatchPlay();
		if (null == userMatch)
		{
			Debug.LogErrorFormat("[LEAGUE] no user match : {0}", scheduleMgr.seriesType);
			return;
		}
		sceneProtocol.OnSend_R_LEAGUE_POSTSEASON_MATCHSTART(scheduleMgr.playType, uniformTID, userMatch.awayTeamTID, userMatch.homeTeamTID, itemUID);
	}

	void OnBack()
	{
		Back();
	}
}
