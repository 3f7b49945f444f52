using UnityEngine;
using UnityEngine.UI;
using Match;

/// <summary>
/// 타자 컨트롤 UI : 예측 지점, 스트라이크 존.
/// </summary>
public class MatchBatterUI : UIBase, IGameStateUI
{
	[SerializeField]
	private StrikeZoneUI		uiStrikeZone;		//!< 스트라이크 존.
	[SerializeField]
	private PitchPointUI		uiPitchPoint;		//!< 예측 지점.
	[SerializeField]
	private Button				button_ChangePlayer;	//!< 작전 타임 (선수 교체 UI 가 있는 경기의 Ready2Hit, 상대가 부른 작전 타임 중).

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
			case GameStateType.Pause:
				return MatchPlayerChangeUI.isOtherTimeOnly;
		}

		return false;
	}

	/// <summary>
	/// 타석 준비 (Ready2Hit) : 예측 지점을 정하고 AI 투수의 투구를 받음.
	/// </summary>
	public void OnClickReady()
	{
		if (GameStateType.Ready2Hit != Match.Instance.gameMgr.GetGameState())
			return;

		Match.Instance.MatchInfo.predictionPos = uiPitchPoint.point;
		Match.Instance.gameInterface.OnBatterReady();
	}

	/// <summary>
	/// 스윙 : 예측 지점에 배트를 냄 (투구가 날아오는 동안, Throw).
	/// </summary>
	public void OnClickSwing()
	{
		Match.Instance.gameInterface.OnSwing(uiPitchPoint.point);
	}

	/// <summary>
	/// 번트 (0 : 왼쪽, 1 : 오른쪽) : 공이 오면 댐.
	/// </summary>
	public void OnClickBunt(int buntType)
	{
		Match.Instance.gameInterface.OnPressBunt((BuntType)buntType);
	}

	/// <summary>
	/// 작전 타임 : 선수 교체 (MatchPlayerChangeUI).
	/// </summary>
	public void OnClickChangePlayer()
	{
		MatchPlayerChangeUI.CallTime();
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
		MatchPlayerChangeUI.ShowCallTime(button_ChangePlayer, state);
	}

	public void OnUpdate(GameStateType state)
	{
	}

	public void OnExit(GameStateType state)
	{
	}

	#endregion
}
