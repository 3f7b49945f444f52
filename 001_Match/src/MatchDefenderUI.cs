using UnityEngine;
using Match;

/// <summary>
/// 수비 컨트롤 UI : 타구 처리 중 수비 조작.
/// </summary>
public class MatchDefenderUI : UIBase, IGameStateUI
{

	/// <summary>
	/// 유저가 조작하는 팀이 defenseTeam 이고 조작 상태일 때만 보임.
	/// </summary>
	bool IsControlState(GameStateType state)
	{
		if (null == Match.Instance.gameMgr)
		{
			return false;
		}

		Match.Team team = Match.Instance.defenseTeam;
		if (null == team || false == team.isControl)
		{
			return false;
		}

		switch (state)
		{
			case GameStateType.Hit:
			case GameStateType.Control:
				return true;
		}

		return false;
	}

	/// <summary>
	/// 송구 (BaseType : 1 .. 3 루, 4 홈, 5 중계).
	/// </summary>
	public void OnClickThrow(int baseType)
	{
		Match.Instance.gameInterface.OnThrow((BaseType)baseType);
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
