using UnityEngine;

//-- Desc : the result of the user's league match (score); confirming goes on to the next round
public class LeagueMatchResultScene : LeagueSubScene
{
	public LeagueMatchResultScene(LeagueScene root, Type type, bool bRootScene, bool bBackScene)
		: base(root, type, bRootScene, bBackScene) { }

	public override void Enter()
	{
		base.Enter();

		Match.GameResult result = (null == scheduleMgr.matchDataMgr) ? null : scheduleMgr.matchDataMgr.gameResult;
		string msg = (null == result) ? string.Empty : string.Format("{0} : {1}", result.awayScore, result.homeScore);
		MessageBoxUI.Open(MsgType.Ok, OnClickOk, msg);
	}

	public override bool Back()
	{
		return true;
	}

	void OnClickOk(MsgID id)
	{
		leagueMgr.OnMatchState(LeagueSeason.MatchState.Waiting);
		scene.OnNextRound(true);
	}
}
