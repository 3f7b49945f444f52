using UnityEngine;
using Match;

/// <summary>
/// 주루 컨트롤 UI : 투구 전 도루, 타구 처리 중 주자 조작.
/// </summary>
public class MatchRunnerUI : UIBase, IGameStateUI
{

	/// <summary>
	/// 유저가 조작하는 팀이 attackTeam 이고 조작 상태일 때만 보임.
	/// </summary>
	bool IsControlState(GameStateType state)
	{
		if (null == Match.Instance.gameMgr)
		{
			return false;
		}

		Match.Team team = Match.Instance.attackTeam;
		if (null == team || false == team.isControl)
		{
			return false;
		}

		switch (state)
		{
			case GameStateType.Ready2Hit:
			case GameStateType.Hit:
			case GameStateType.Control:
				return true;
		}

		return false;
	}

	/// <summary>
	/// 도루 (1 .. 3 : 그 루의 주자) : 누를 때마다 켜고 끔.
	/// </summary>
	public void OnClickSteal(int onBase)
	{
		E_PLAYER_POSITION runner = E_PLAYER_POSITION.ePP_BATTER + onBase;
		if (null != Match.Instance.GetPlayer(runner))
			Match.Instance.gameInterface.OnSteal(runner, !Match.Instance.gameInfo.stealInfo.isSteal[onBase]);
	}

	/// <summary>
	/// 모든 주자 진루.
	/// </summary>
	public void OnClickRunAll()
	{
		Match.Instance.gameInterface.OnRunAll(true);
	}

	/// <summary>
	/// 모든 주자 귀루.
	/// </summary>
	public void OnClickBackAll()
	{
		Match.Instance.gameInterface.OnRunAll(false);
	}

	//------------------------------------------------------------------------
	#region IGameStateUI

	public void OnEnter(GameStateType state)
	{
		SetActive(IsControlState(state));
	}

	public void OnUpdate(GameStateType state)
	{
	}

	public void OnExit(GameStateType state)
	{
	}

	#endregion
}
