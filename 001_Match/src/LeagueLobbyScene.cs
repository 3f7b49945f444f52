using UnityEngine;

//-- Desc : the league's hub between matches: a match left playing goes on, else the user goes to the next match
public class LeagueLobbyScene : LeagueSubScene
{
	public LeagueLobbyScene(LeagueScene root, Type type, bool bRootScene, bool bBackScene)
		: base(root, type, bRootScene, bBackScene) { }

	public override void Enter()
	{
		base.Enter();

		MainTopUI.Active(940001, OnBack, null);

		// 진행 중이던 경기가 있으면 이어서 한다
		if (scheduleMgr.matchState == LeagueSeason.MatchState.Playing)
			sceneProtocol.OnSend_R_LEAGUE_MATCH_CONTINUE();
	}

	public override void Exit()
	{
		MainTopUI.Hide();

		base.Exit();
	}

	public override bool Back()
	{
		AppScene.Load(SceneType.MainMenuScene, false);
		return true;
	}

	// 다음 경기 준비
	public void OnNextMatch()
	{
		scene.ChangeSubScene(LeagueSubScene.Type.MatchMain);
	}

	void OnBack()
	{
		Back();
	}
}
