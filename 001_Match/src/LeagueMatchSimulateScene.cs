using UnityEngine;

//-- Desc : a post season round without the user's team: the server simulates it (the reply goes on to the next round)
public class LeagueMatchSimulateScene : LeagueSubScene
{
	public LeagueMatchSimulateScene(LeagueScene root, Type type, bool bRootScene, bool bBackScene)
		: base(root, type, bRootScene, bBackScene) { }

	public override void Enter()
	{
		base.Enter();

		MainTopUI.Hide();

		sceneProtocol.OnSend_R_LEAGUE_POSTSEASON_SIMULATION(scheduleMgr.seriesType, scheduleMgr.roundNumber);
	}

	public override bool Back()
	{
		return true;
	}
}
