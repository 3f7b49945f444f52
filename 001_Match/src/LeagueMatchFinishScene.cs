using UnityEngine;

//-- Desc : after the user's league match was played: sends its end (the reply goes on to the match result)
public class LeagueMatchFinishScene : LeagueSubScene
{
	public LeagueMatchFinishScene(LeagueScene root, Type type, bool bRootScene, bool bBackScene)
		: base(root, type, bRootScene, bBackScene) { }

	public override void Enter()
	{
		base.Enter();

		MainTopUI.Hide();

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
