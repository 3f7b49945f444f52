using System;
using UnityEngine;

/// <summary>
/// 퀵매치 팀 선택 : 퀵매치 팀 목록에서 팀을 골라 선택하거나 팀 정보를 봄.
/// </summary>
public class QuickMatchTeamSelectUI : UIBase
{
	[SerializeField] TeamSelectUI	uiTeamSelect;	//!< 팀 선택.

	public Action<int>		onSelectTeam;		//!< 팀 선택 (팀 TID).
	public Action<int>		onViewTeamInfo;		//!< 팀 정보 보기 (팀 TID).

	private TeamSelect.SetInfo	selectInfo = new TeamSelect.SetInfo();

	/// <summary>
	/// 퀵매치 팀 목록 적용 : teamTID 를 처음 선택 (0 이면 첫 팀).
	/// </summary>
	public void Apply(int teamTID)
	{
		selectInfo.Reset();
		selectInfo.startTeam.teamTID		= teamTID;
		selectInfo.startTeam.teamGroupTID	= 0;

		var lst = QuickMatchTeamTBL.GetDataList();
		if (null != lst)
		{
			foreach (var l in lst)
			{
				var team = new TeamSelect.TeamBase();
				team.teamTID		= l.teamTID;
				team.teamGroupTID	= l.teamGroupTID;

				if (team.teamTID == teamTID)
				{
					selectInfo.startTeam.teamGroupTID = team.teamGroupTID;
				}

				selectInfo.lstTeams.Add(team);
			}
		}

		if (null != uiTeamSelect)
		{
			uiTeamSelect.Apply(selectInfo, true);
		}
	}

	/// <summary>
	/// (버튼) 팀 선택.
	/// </summary>
	public void OnClickSelectTeam()
	{
		AppSound.PlayUISound(UIEffectSound.Ok);

		if (null != onSelectTeam && null != uiTeamSelect && 0 < uiTeamSelect.selectTeamTID)
		{
			onSelectTeam(uiTeamSelect.selectTeamTID);
		}
	}

	/// <summary>
	/// (버튼) 팀 정보.
	/// </summary>
	public void OnClickTeamInfo()
	{
		AppSound.PlayUISound(UIEffectSound.Ok);

		if (null != onViewTeamInfo && null != uiTeamSelect && 0 < uiTeamSelect.selectTeamTID)
		{
			onViewTeamInfo(uiTeamSelect.selectTeamTID);
		}
	}
}
