using UnityEngine;

//-- Desc : after the user's league match was played: the round's other games are simulated, then its end is sent
//          (the reply goes on to the match result)
public class LeagueMatchFinishScene : LeagueSubScene
{
	public LeagueMatchFinishScene(LeagueScene root, Type type, bool bRootScene, bool bBackScene)
		: base(root, type, bRootScene, bBackScene) { }

	public override void Enter()
	{
		base.Enter();

		MainTopUI.Hide();

		LeagueSeason.MatchPlay userMatch = scheduleMgr.GetUserMatchPlay();
		LeagueMatchFinishSceneUI ui = (null == sceneUI) ? null : sceneUI.ActiveSubSceneUI<LeagueMatchFinishSceneUI>(LeagueSceneUI.UIType.MatchFinish, true);
		if (null != ui)
			ui.Apply((null == userMatch) ? null : userMatch.matchResult);

		leagueMgr.OnMatchState(LeagueSeason.MatchState.Simul);

		if (scheduleMgr.isPennantRace)
			sceneProtocol.OnSend_R_LEAGUE_PENNANTRACE_MATCHEND();
		else
			sceneProtocol.OnSend_R_LEAGUE_POSTSEASON_MATCHEND();
	}

	public override void Exit()
	{
		if (null != sceneUI)
			sceneUI.InactiveSubSceneUI<LeagueMatchFinishSceneUI>(LeagueSceneUI.UIType.MatchFinish);

		base.Exit();
	}

	public override bool Back()
	{
		return true;
	}
}
