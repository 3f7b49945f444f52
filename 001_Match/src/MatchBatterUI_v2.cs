using UnityEngine;
using Match;

/// <summary>
/// 타자 컨트롤 UI (편의성 개선 버전) : 예측 지점, 스트라이크 존.
/// </summary>
public class MatchBatterUI_v2 : UIBase, IGameStateUI
{
	[SerializeField]
	private StrikeZoneUI		uiStrikeZone;		//!< 스트라이크 존.
	[SerializeField]
	private PitchPointUI		uiPitchPoint;		//!< 예측 지점.

	public StrikeZoneUI		strikeZoneUI		{ get { return uiStrikeZone; } }
	public PitchPointUI		pitchPointUI		{ get { return uiPitchPoint; } }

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
			case GameStateType.ThrowRelease:
			case GameStateType.ThrowWait:
			case GameStateType.ThrowStart:
			case GameStateType.Throw:
				return true;
		}

		return false;
	}

	/// <summary>
	/// (OnResizeStrikeZone) 카메라가 바뀌면 존을 다시 보임.
	/// </summary>
	public void OnCamChange(object[] args)
	{
		UIUtil.SetActive(uiStrikeZone, isActive);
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
