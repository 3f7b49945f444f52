using System;
using UnityEngine;

public class LeagueOhterLineupItemUI : UIBase
{
	#region Serialize
	/// <summary>
	/// 팀 유닛.
	/// </summary>
	[SerializeField]
	private Unit.UnitTeamUI unit_Team = null;
	/// <summary>
	/// (이미지) 선택됨 표시.
	/// </summary>
	[SerializeField]
	private UnityEngine.UI.Image image_Select = null;
	/// <summary>
	/// (이미지) 조명 이펙트.
	/// </summary>
	[SerializeField]
	private UnityEngine.UI.Image image_Light = null;
	/// <summary>
	/// (이미지) 내 팀 표시.
	/// </summary>
	[SerializeField]
	private UnityEngine.UI.Image image_MyTeam = null;
	#endregion Serialize

	#region Property
	/// <summary>
	/// (대리자) 이 아이템 선택됨.
	/// </summary>
	public Action<int> onClickItem { get; set; }
	/// <summary>
	/// 이 아이템이 보여주는 구단 TID.
	/// </summary>
	private int teamTID { get; set; }
	#endregion Property

	#region Method
	/// <summary>
	/// 적용.
	/// </summary>
	/// <param name="teamTID"></param>
	public void Apply(int teamTID, bool bMyTeam)
	{
		this.teamTID = teamTID;
		if (null != unit_Team)
		{
			unit_Team.SetTeamMarkByTeamTID(teamTID);
		}

		UIUtil.SetActive(this.image_MyTeam, bMyTeam);
		SetSelect(0);
	}
	/// <summary>
	/// 선택됨 설정.
	/// </summary>
	/// <param name="teamTID"></param>
	public void SetSelect(int teamTID)
	{
		UIUtil.SetActive(image_Select, teamTID == this.teamTID);
		UIUtil.SetActive(image_Light, teamTID == this.teamTID);
	}
	#endregion Method

	#region Event
	/// <summary>
	/// (이벤트) 이환 아이템 클릭됨.
	/// </summary>
	public void OnClickItem()
	{
		if (null != onClickItem)
			onClickItem(teamTID);
	}
	#endregion Event
}
