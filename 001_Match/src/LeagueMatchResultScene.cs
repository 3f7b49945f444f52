using UnityEngine;

//-- Desc : the round's result: the user's match, the other games and the standings; next goes on to the next round
public class LeagueMatchResultScene : LeagueSubScene
{
	public LeagueMatchResultScene(LeagueScene root, Type type, bool bRootScene, bool bBackScene)
		: base(root, type, bRootScene, bBackScene) { }

	public override void Enter()
	{
		base.Enter();

		LeagueMatchResultSceneUI ui = (null == sceneUI) ? null : sceneUI.ActiveSubSceneUI<LeagueMatchResultSceneUI>(LeagueSceneUI.UIType.MatchResult, true);
		if (null != ui)
		{
			ui.onNext = OnNext;
			ui.Apply();
		}
	}

	public override void Exit()
	{
		if (null != sceneUI)
			sceneUI.InactiveSubSceneUI<LeagueMatchResultSceneUI>(LeagueSceneUI.UIType.MatchResult);

		base.Exit();
	}

	public override bool Back()
	{
		return true;
	}

	public void OnNext()
	{
		leagueMgr.OnMatchState(LeagueSeason.MatchState.Waiting);
		scene.OnNextRound(true);
	}
}
