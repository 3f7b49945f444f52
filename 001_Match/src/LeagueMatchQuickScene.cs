using UnityEngine;

//-- Desc : the user's league match without play (quick play): it is simulated, so its end is sent at once
public class LeagueMatchQuickScene : LeagueSubScene
{
	public LeagueMatchQuickScene(LeagueScene root, Type type, bool bRootScene, bool bBackScene)
		: base(root, type, bRootScene, bBackScene) { }

	public override void Enter()
	{
		base.Enter();

		MainTopUI.Hide();

		leagueMgr.OnMatchState(LeagueSeason.MatchState.Finish);

		if (scheduleMgr.isPennantRace)
			sceneProtocol.OnSend_R_LEAGUE_PENNANTRACE_MATCHEND();
		else
			sceneProtocol.OnSend_R_LEAGUE_POSTSEASON_MATCHEND();
	}

	public override bool Back()
	{
		return true;
	}
}
