using UnityEngine;

//-- Desc : the user's league match without play (quick play): it is simulated with the round's other games, then its end is sent
public class LeagueMatchQuickScene : LeagueSubScene
{
	public LeagueMatchQuickScene(LeagueScene root, Type type, bool bRootScene, bool bBackScene)
		: base(root, type, bRootScene, bBackScene) { }

	public override void Enter()
	{
		base.Enter();

		MainTopUI.Hide();

		LeagueSeason.Utility.ApplySimulation(scheduleMgr.matchDataMgr);
		LeagueMatchQuickSceneUI ui = (null == sceneUI) ? null : sceneUI.ActiveSubSceneUI<LeagueMatchQuickSceneUI>(LeagueSceneUI.UIType.MatchQuick, true);
		if (null != ui)
			ui.Apply(scheduleMgr.matchDataMgr.gameResult);

		leagueMgr.OnMatchState(LeagueSeason.MatchState.Finish);
		leagueMgr.OnMatchState(LeagueSeason.MatchState.Simul);

		if (scheduleMgr.isPennantRace)
			sceneProtocol.OnSend_R_LEAGUE_PENNANTRACE_MATCHEND();
		else
			sceneProtocol.OnSend_R_LEAGUE_POSTSEASON_MATCHEND();
	}

	public override void Exit()
	{
		if (null != sceneUI)
			sceneUI.InactiveSubSceneUI<LeagueMatchQuickSceneUI>(LeagueSceneUI.UIType.MatchQuick);

		base.Exit();
	}

	public override bool Back()
	{
		return true;
	}
}
