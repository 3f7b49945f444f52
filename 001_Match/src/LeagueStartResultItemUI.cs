using System;
using UnityEngine;

public class LeagueStartResultItemUI : UIBase
{
	#region Serialize
	/// <summary>
	/// (UI) 팀 정보.
	/// </summary>
	[SerializeField]
	private Unit.UnitTeamUI unit_TeamUI = null;
	/// <summary>
	/// (UI) 문자열.
	/// </summary>
	[SerializeField]
	private Unit.UnitStringUI unit_StringUI = null;
	/// <summary>
	/// (이미지) 내 팀 표시.
	/// </summary>
	[SerializeField]
	private UnityEngine.UI.Image image_MyTeam = null;
	#endregion Serialize
	#region Property
	/// <summary>
	/// 리그 팀.
	/// </summary>
	public LeagueSeason.Team leagueTeam { get; private set; }
	/// <summary>
	/// (대리자) 라인업 선택됨.
	/// </summary>
	public Action<LeagueSeason.Team> onLineupView;
	#endregion Property

	#region Method
	/// <summary>
	/// 적용.
	/// </summary>
	/// <param name="team">팀.</param>
	public void Apply(LeagueSeason.Team team)
	{
		leagueTeam = team;
		if (null == leagueTeam)
			return;

		ApplyStringUnit();
		ApplyTeamUnit(leagueTeam);
		ApplyMyTeam(leagueTeam.isUserTeam);
	}
	/// <summary>
	/// 팀 유닛 적용.
	/// </summary>
	/// <param name="team"></param>
	private void ApplyTeamUnit(LeagueSeason.Team team)
	{
		if (null == unit_TeamUI)
			return;
		unit_TeamUI.Apply(team.teamTID);
	}
	/// <summary>
	/// 스트링 유닛 적용.
	/// </summary>
	private void ApplyStringUnit()
	{
		Unit.UnitStringUI.Set(unit_StringUI, 0, "라인업 보기");
	}
	/// <summary>
	/// 내 팀 표시 설정.
	/// </summary>
	/// <param name="bMyTeam"></param>
	private void ApplyMyTeam(bool bMyTeam)
	{
		UIUtil.SetActive(image_MyTeam, bMyTeam);
	}
	#endregion Method

	#region Event
	/// <summary>
	/// (이벤트) 라인업 버튼 클릭됨.
	/// </summary>
	public void OnClickLineupView()
	{
		if (null != onLineupView)
			onLineupView(leagueTeam);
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
