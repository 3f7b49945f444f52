using System;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;
using League;
using LeagueSeason;

public class LeagueLineupUI : UIBase
{
	#region Serialize
	/// <summary>
	/// 텍스트 유닛.
	/// </summary>
	[SerializeField]
	private Unit.UnitStringUI unit_Strings = null;
	/// <summary>
	/// (토글) 라인업 보기.
	/// </summary>
	[SerializeField]
	private UnityEngine.UI.Toggle toggle_Lineup = null;
	/// <summary>
	/// (토글) 대기실 보기.
	/// </summary>
	[SerializeField]
	private UnityEngine.UI.Toggle toggle_Storage = null;
	/// <summary>
	/// (오브젝트) 라인업 그룹.
	/// </summary>
	[SerializeField]
	private GameObject go_LineupGroup = null;
	/// <summary>
	/// (UI들) 투수 카드들.
	/// </summary>
	[SerializeField]
	private LeagueLineupCardItemUI[] item_PitcherCards = null;
	/// <summary>
	/// (UI들) 타자 카드들.
	/// </summary>
	[SerializeField]
	private LeagueLineupCardItemUI[] item_BatterCards = null;
	/// <summary>
	/// (오브젝트) 대기실 그룹.
	/// </summary>
	[SerializeField]
	private GameObject go_StorageGroup = null;
	/// <summary>
	/// (UI들) 대기실 카드들.
	/// </summary>
	[SerializeField]
	private LeagueLineupCardItemUI[] item_StorageCards = null;
	#endregion Serialize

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
	#endregion Property

	#region Method Public
	/// <summary>
	/// 적용.
	/// </summary>
	/// <param name="teamTID"></param>
	public void Apply(int teamTID)
	{
		InitString();
		InitToggle();
		ApplyTeam(teamTID);
	}
	/// <summary>
	/// 라인업 / 대기실 토글 초기화.
	/// </summary>
	private void InitToggle()
	{
		if (null == toggle_Lineup)
			return;
		toggle_Lineup.isOn = true;
		OnToggleChange(true);
	}
	/// <summary>
	/// 스트링 초기화.
	/// </summary>
	private void InitString()
	{
		Unit.UnitStringUI.Set(unit_Strings, 0,		"1군 선수");
		Unit.UnitStringUI.Set(unit_Strings, 1,		"1군 선수");
		Unit.UnitStringUI.Set(unit_Strings, 2,		"2군 선수");
		Unit.UnitStringUI.Set(unit_Strings, 3,		"2군 선수");
		Unit.UnitStringUI.Set(unit_Strings, 4,		"타자");
		Unit.UnitStringUI.Set(unit_Strings, 5,		"투수");
	}

	/// <summary>
	/// 첩용.
	/// </summary>
	/// <param name="teamTID"></param>
	public void ApplyTeam(int teamTID)
	{
		var team = teamMgr.FindTeam(teamTID);
		if (null == team)
			return;
		ApplyList(ref item_PitcherCards, team.teamRoster.GetPitchers(RosterType.Lineup), teamTID);
		ApplyList(ref item_BatterCards, team.teamRoster.GetBatters(RosterType.Lineup), teamTID);
		ApplyList(ref item_StorageCards, team.teamRoster.GetPlayers(RosterType.Storage), teamTID);
	}
	/// <summary>
	/// 각각 적용.
	/// </summary>
	/// <param name="arrItems"></param>
	/// <param name="list"></param>
	/// <param name="teamTID"></param>
	private void ApplyList(ref LeagueLineupCardItemUI[] arrItems, List<PlayerBase> list, int teamTID)
	{
		if (null == list || null == arrItems)
			return;

		for (int i = 0; i < arrItems.Length; ++i)
		{
			if (list.Count <= i)
			{
				UIUtil.SetActive(arrItems[i], false);
				continue;
			}

			UIUtil.SetActive(arrItems[i], true);
			arrItems[i].Apply(list[i], teamTID);
		}
	}
	#endregion Method Public

	#region Event
	/// <summary>
	/// (이벤트) 라인업 / 대기실 보기 토글 변경됨.
	/// </summary>
	/// <param name="value"></param>
	public void OnToggleChange(bool value)
	{
		UIUtil.SetActive(go_LineupGroup, null != toggle_Lineup && toggle_Lineup.isOn);
		UIUtil.SetActive(go_StorageGroup, null != toggle_Storage && toggle_Storage.isOn);
	}
	#endregion Event
}
