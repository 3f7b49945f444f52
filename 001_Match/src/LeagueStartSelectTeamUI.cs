using System;
using UnityEngine;

public class LeagueStartSelectTeamUI : UIManager
{
	#region Serialize
	/// <summary>
	/// (Unit) 문자열.
	/// </summary>
	[SerializeField]
	private Unit.UnitStringUI unit_string = null;
	#endregion Serialize
	#region Property
	/// <summary>
	/// (UI) 팀 선택.
	/// </summary>
	public TeamSelectUI uiTeamSelect { get; private set; }
	/// <summary>
	/// 팀 선택 정보.
	/// </summary>
	public TeamSelect.SetInfo selectInfo { get; private set; }
	/// <summary>
	/// (대리자) 팀 선택됨.
	/// </summary>
	public Action<int> onSelectTeam { get; set; }
	#endregion Property

	#region Method
	/// <summary>
	/// 초기화.
	/// </summary>
	public override void Init()
	{
		NewBases(1);

		base.Init();

		uiTeamSelect	= Active<TeamSelectUI>(0, 
														new UIResc("Common", "TeamSelect/TeamSelectUI"),
														null, false, true);

		if (null != uiTeamSelect)
		{
			selectInfo = uiTeamSelect.setInfo;
			if (null == selectInfo)
				selectInfo = new TeamSelect.SetInfo();
		}

		InitString();
	}
	/// <summary>
	/// 스트링 초기화.
	/// </summary>
	private void InitString()
	{
		Unit.UnitStringUI.Set(unit_string, 0, "구단 선택");
	}
	/// <summary>
	/// 적용.
	/// </summary>
	public void Apply()
	{
		int startTeamTID = Manage.Utility.GetTeamTIDFromTeamGroupTID(0);
		ApplyTeam(startTeamTID);
	}
	/// <summary>
	/// 팀 적용.
	/// </summary>
	/// <param name="startTeamTID"></param>
	private void ApplyTeam(int startTeamTID)
	{
		if (null != selectInfo)
		{
			selectInfo.Reset();
			selectInfo.startTeam.teamTID			= startTeamTID;
			selectInfo.startTeam.teamGroupTID		= 0 >= startTeamTID ? 0 : Manage.Utility.GetTeamGroupTIDFromTeamTID(startTeamTID);;

			var lst = QuickMatchTeamTBL.GetDataList();
			foreach (var l in lst)
			{
				var team = new TeamSelect.TeamBase();
				team.teamTID			= l.teamTID;
				team.teamGroupTID		= l.teamGroupTID;

				selectInfo.lstTeams.Add(team);
			}
		}
		if (null != uiTeamSelect)
		{
			uiTeamSelect.Apply(selectInfo, true);
		}
	}
	#endregion Method

	#region Event
	/// <summary>
	/// (이벤트) 팀 선택 클릭됨.
	/// </summary>
	public void OnClickSelectTeam()
	{
		if (null != onSelectTeam && null != uiTeamSelect)
			onSelectTeam(uiTeamSelect.selectTeamTID);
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
