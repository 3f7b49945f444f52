using UnityEngine;

//-- Desc : the end of a series (pennant race or post season): asks for its reward (the reply goes on to the result)
public class LeagueFinishScene : LeagueSubScene
{
	public LeagueFinishScene(LeagueScene root, Type type, bool bRootScene, bool bBackScene)
		: base(root, type, bRootScene, bBackScene) { }

	public override void Enter()
	{
		base.Enter();

		MainTopUI.Hide();

		if (scheduleMgr.seriesType == LeagueSeason.SeriesType.SeriesResult)
			sceneProtocol.OnSend_R_LEAGUE_POSTSEASON_REWARD();
		else
			sceneProtocol.OnSend_R_LEAGUE_REWARD();
	}

	public override bool Back()
	{
		return true;
	}
}
