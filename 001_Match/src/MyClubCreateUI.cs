using System;
using UnityEngine;

/// <summary>
/// 클럽 만들기 : 팀 그룹마다 그 팀을 골라 (이전/다음) 클럽을 만든다.
/// </summary>
public class MyClubCreateUI : UIBase
{
	[SerializeField] TeamSelectUI	uiTeamSelect;	//!< 팀 선택.

	private TeamSelect.SetInfo		setInfo = new TeamSelect.SetInfo();

	/// <summary>
	/// 클럽 만들기 : 고른 팀의 그룹 TID.
	/// </summary>
	public Action<int> onCreate;

	public void Apply()
	{
		setInfo.Reset();
		foreach (TeamGroupData group in TeamGroupTBL.GetListData())
		{
			TeamSelect.TeamBase team = new TeamSelect.TeamBase();
			team.teamGroupTID = group.teamGroupNo;
			team.teamTID = Manage.Utility.GetTeamTIDFromTeamGroupTID(group.teamGroupNo);
			setInfo.lstTeams.Add(team);
		}
		uiTeamSelect.Apply(setInfo, true);
	}

	/// <summary>
	/// (버튼) 이전 팀.
	/// </summary>
	public void OnClickPrev()
	{
		uiTeamSelect.OnClickPrev();
	}

	/// <summary>
	/// (버튼) 다음 팀.
	/// </summary>
	public void OnClickNext()
	{
		uiTeamSelect.OnClickNext();
	}

	/// <summary>
	/// (버튼) 만들기.
	/// </summary>
	public void OnClickCreate()
	{
		int teamTID = uiTeamSelect.selectTeamTID;
		if (0 < teamTID && null != onCreate)
			onCreate(Manage.Utility.GetTeamGroupTIDFromTeamTID(teamTID));
	}
}
