using System;
using UnityEngine;

public class LeagueStartResultUI : UIManager
{
	#region Serialize
	/// <summary>
	/// (UI) 문자열.
	/// </summary>
	[SerializeField]
	private Unit.UnitStringUI unit_StringUi = null;
	#endregion Serialize
	#region Property
	/// <summary>
	/// (대리자) 다른 팀 라인업 보기.
	/// </summary>
	public Action onOhterLineupView { get; set; }
	/// <summary>
	/// (대리자) 리그 시작 버튼 클릭됨.
	/// </summary>
	public Action	onLeagueStart { get; set; }

	#endregion Property

	#region Property
	/// <summary>
	/// 리그 매니저.
	/// </summary>
	public LeagueManager leagueMgr
	{
		get
		{
			return Singleton<LeagueManager>.Inst;
		}
	}
	/// <summary>
	/// 팀 매니저.
	/// </summary>
	public LeagueSeason.TeamManager teamMgr
	{
		get { return leagueMgr.teamMgr; }
	}

	/// <summary>
	/// (UI) 라인업.
	/// </summary>
	private LeagueLineupUI uiLeagueLineup;
	#endregion Property

	#region UIManager
	public override void Init()
	{
		NewBases(1);
		
		// UI 초기화.
		base.Init();
		uiLeagueLineup = Active<LeagueLineupUI>(0,
											  new UIResc("League", "LeagueStart", "LeagueLineupUI"),
											  null, false, true);
		
		ApplyString();
		
	}
	#endregion UIManager
	#region Method
	public void Apply()
	{
		if (null != uiLeagueLineup)
		{
			uiLeagueLineup.Apply(leagueMgr.userTeamTID);
		}
	}
	/// <summary>
	/// 스트링 적용.
	/// </summary>
	private void ApplyString()
	{
		Unit.UnitStringUI.Set(unit_StringUi, 0, 940066);
		Unit.UnitStringUI.Set(unit_StringUi, 1, 940067);
		Unit.UnitStringUI.Set(unit_StringUi, 2, 940068);
	}
	#endregion Method
	#region Event
	/// <summary>
	/// (이벤트) 라인업 보기 클릭됨.
	/// </summary>
	public void OnOpenOtherLineupView()
	{
		if (null != onOhterLineupView)
			onOhterLineupView();
	}
	/// <summary>
	/// (이벤트) 리그 시작 버튼 클릭됨.
	/// </summary>
	public void OnClickLeagueStart()
	{
		if (null != onLeagueStart)
			onLeagueStart();
	}
	/// <summary>
	/// 버튼 효과음.
	/// </summary>
	public void OnOKSound()
	{
		AppSound.PlayUISound(UIEffectSound.Ok);
	}
	#endregion Event
}
