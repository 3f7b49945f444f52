using UnityEngine;

//-- Desc : the league's hub between matches: the schedule and the standings; a match left playing goes on, else the user
//          goes to the next match or starts the batch report (auto play)
public class LeagueLobbyScene : LeagueSubScene
{
	public LeagueLobbyScene(LeagueScene root, Type type, bool bRootScene, bool bBackScene)
		: base(root, type, bRootScene, bBackScene) { }

	public LeagueLobbySceneUI subSceneUI { get; private set; }

	public override void Enter()
	{
		base.Enter();

		subSceneUI = (null == sceneUI) ? null : sceneUI.ActiveSubSceneUI<LeagueLobbySceneUI>(LeagueSceneUI.UIType.Lobby, true);
		if (null != subSceneUI)
		{
			subSceneUI.onNextMatch = OnNextMatch;
			subSceneUI.onAutoPlay = OnAutoPlay;
			subSceneUI.Apply();
		}

		MainTopUI.Active(940001, OnBack, null);

		// 진행 중이던 경기가 있으면 이어서 한다
		if (scheduleMgr.matchState == LeagueSeason.MatchState.Playing)
			sceneProtocol.OnSend_R_LEAGUE_MATCH_CONTINUE();
	}

	public override void Exit()
	{
		subSceneUI = null;
		if (null != sceneUI)
			sceneUI.InactiveSubSceneUI<LeagueLobbySceneUI>(LeagueSceneUI.UIType.Lobby);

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

	// 일괄 보고 : 시즌의 유저 경기를 빠른 경기로 이어서 진행
	void OnAutoPlay()
	{
		LeagueAutoPlayUI ui = LeagueAutoPlayUI.Open();
		Singleton<League.AutoPlayer>.Inst.Play(new League.Auto.Config(), ui);
	}

	void OnBack()
	{
		Back();
	}
}
