using UnityEngine;
using UnityEngine.UI;
using Match;

/// <summary>
/// 투수 컨트롤 UI : 투구 지점, 스트라이크 존, 투수 정보.
/// </summary>
public class MatchPitcherUI : UIBase, IGameStateUI
{
	[SerializeField]
	private StrikeZoneUI		uiStrikeZone;		//!< 스트라이크 존.
	[SerializeField]
	private PitchPointUI		uiPitchPoint;		//!< 투구 지점.
	[SerializeField]
	private PitcherControlUI	uiPitcherControl;	//!< 투수 정보.
	[SerializeField]
	private Button				button_ChangePlayer;	//!< 작전 타임 (선수 교체 UI 가 있는 경기의 Ready2Hit, 상대가 부른 작전 타임 중).
	[SerializeField]
	private Button[]			button_Hold;		//!< 견제 (1 .. 3 루) : 주자가 있는 루만.
	[SerializeField]
	private Text				text_Formation;		//!< 쓰는 수비 포메이션 (DefenseFormation 그룹).

	public StrikeZoneUI		strikeZoneUI		{ get { return uiStrikeZone; } }
	public PitchPointUI		pitchPointUI		{ get { return uiPitchPoint; } }
	public PitcherControlUI	pitcherControlUI	{ get { return uiPitcherControl; } }

	private PitchType			pitchType = PitchType.Max;	//!< 고른 구종 (Max : 투수의 첫 구종).

	/// <summary>
	/// 처음 보일 때 (유저 팀이 수비, 투수가 마운드에) : 투수 정보.
	/// </summary>
	void Start()
	{
		MainUI.GetUI<GamePlaySceneUI>(UI.GamePlayScene).Set_PitcherControlUI_Player(Match.Instance.defenseTeam.pitcher);
	}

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
	/// 구종 선택 (0 .. 7 : 투수의 구종 칸, PitchType 순서) : 투수에게 없는 칸은 무시.
	/// </summary>
	public void OnClickPitchType(int type)
	{
		if (0 < Match.Instance.defenseTeam.pitcher.playerAttribute.GetPitchTID((PitchType)type))
			pitchType = (PitchType)type;
	}

	/// <summary>
	/// 투구 (Ready2Hit) : 고른 구종을 투구 지점으로 던짐.
	/// </summary>
	public void OnClickPitch()
	{
		if (GameStateType.Ready2Hit != Match.Instance.gameMgr.GetGameState())
			return;

		PlayerAttribute attribute = Match.Instance.defenseTeam.pitcher.playerAttribute;
		PitchType type = (0 < attribute.GetPitchTID(pitchType)) ? pitchType : attribute.GetFirstPitchType();

		Match.Instance.gameInterface.OnPitchStart();
		Match.Instance.gameInterface.OnPitch(uiPitchPoint.point, type, PitchRelease.Normal, 1f, 1f);
		OnPitch(null);
	}

	/// <summary>
	/// 작전 타임 : 선수 교체 (MatchPlayerChangeUI).
	/// </summary>
	public void OnClickChangePlayer()
	{
		MatchPlayerChangeUI.CallTime();
	}

	/// <summary>
	/// 고의 사구 (투구 전).
	/// </summary>
	public void OnClickIBB()
	{
		Match.Instance.gameInterface.OnIBBThrow();
		OnPitch(null);
	}

	/// <summary>
	/// 견제 (1 .. 3 : 그 루의 주자에게, 투구 전).
	/// </summary>
	public void OnClickHold(int onBase)
	{
		Match.Instance.gameInterface.OnHold((BaseType)onBase);
		OnPitch(null);
	}

	/// <summary>
	/// 수비 시프트 (TBL/DefenseFormation 의 그룹 1 .. 3, 투구 전).
	/// </summary>
	public void OnClickFormation(int formTID)
	{
		Match.Instance.gameInterface.OnSwitchDefenseFormation(formTID);
	}

	/// <summary>
	/// (OnRefreshFormShift) 쓰는 수비 포메이션을 보임.
	/// </summary>
	public void OnRefreshFormShift(object[] args)
	{
		text_Formation.text = Match.Instance.gameMgr.defenseCoreMgr.CurrentFormationID.ToString();
	}

	/// <summary>
	/// (OnResizeStrikeZone) 카메라가 바뀌면 존을 다시 보임.
	/// </summary>
	public void OnCamChange(object[] args)
	{
		UIUtil.SetActive(uiStrikeZone, isActive);
	}

	/// <summary>
	/// (OnPitch) 던지고 나면 투구 지점을 숨김. 온라인 투구 시간 초과 (NetPlayModule 이 구종을 고르고 부름 : args 가 있음) 면 그 공을 던짐.
	/// </summary>
	public void OnPitch(object[] args)
	{
		UIUtil.SetActive(uiPitchPoint, false);
		if (null != args)
			PitchTimeOut();
	}

	/// <summary>
	/// 투구 시간 초과 : NetPlayModule 이 고른 구종 (gameInfo.pitchTID) 을 투구 지점으로 던짐.
	/// </summary>
	protected void PitchTimeOut()
	{
		PitchType type = Match.Instance.defenseTeam.pitcher.playerAttribute.GetPitchTypeByID(Match.Instance.gameInfo.pitchTID);
		Match.Instance.gameInterface.OnPitchStart();
		Match.Instance.gameInterface.OnPitch(uiPitchPoint.point, type, PitchRelease.Normal, 1f, 1f);
	}

	//------------------------------------------------------------------------
	#region IGameStateUI

	public void OnEnter(GameStateType state)
	{
		SetActive(IsControlState(state));
		MatchPlayerChangeUI.ShowCallTime(button_ChangePlayer, state);

		if (isActive && GameStateType.Ready2Hit == state)
		{	// 새 투구 : 숨겼던 것을 다시 보임, 마운드의 투수 정보 (교체된 투수).
			MainUI.GetUI<GamePlaySceneUI>(UI.GamePlayScene).Set_PitcherControlUI_Player(Match.Instance.defenseTeam.pitcher);
			UIUtil.SetActive(uiPitchPoint, true);
			UIUtil.SetActive(uiPitcherControl, true);
			OnRefreshFormShift(null);
		}

		for (int i = 0; i < button_Hold.Length; i++)
		{	// 견제 : 투구 전, 주자가 있는 루 (네트워크 게임은 남은 견제 수가 있을 때).
			UIUtil.SetActive(button_Hold[i], isActive && GameStateType.Ready2Hit == state && null != Match.Instance.GetPlayer(E_PLAYER_POSITION.ePP_RUNNER_1B + i) && 0 < Match.Instance.MatchInfo.remainHoldCount);
		}
	}

	public void OnUpdate(GameStateType state)
	{
	}

	public void OnExit(GameStateType state)
	{
	}

	#endregion
}
