namespace Unit
{
	using UnityEngine;
	using UnityEngine.UI;
	using UnityEngine.U2D;

	/// <summary>
	/// 유니트 팀 : 팀 마크, 팀 이름, 팀 색, 홈 구장 표시.
	/// </summary>
	public class UnitTeamUI : UIBase
	{
		[SerializeField]
		private Image		imgTeamMark;		//!< 팀 마크.
		[SerializeField]
		private Text		txtTeamName;		//!< 팀 이름 (전체).
		[SerializeField]
		private Text		txtTeamShortName;	//!< 팀 이름 (줄임).
		[SerializeField]
		private Image		imgTeamColor;		//!< 팀 메인 색.
		[SerializeField]
		private GameObject	goStadium;			//!< 구장 그룹.
		[SerializeField]
		private Text		txtStadiumName;		//!< 구장 이름.

		/// <summary>
		/// 팀 적용 : 마크, 이름, 색.
		/// </summary>
		public void Apply(int teamTID)
		{
			SetTeamMarkByTeamTID(teamTID);

			TeamListData team = TeamListTBL.GetData(teamTID);
			TeamGroupData group = (null != team) ? TeamGroupTBL.GetData(team.teamGroupTID) : null;

			UIUtil.SetText(txtTeamName, (null != group) ? Manage.Utility.GetString(group.teamNameFullNo) : string.Empty);
			UIUtil.SetText(txtTeamShortName, (null != group) ? Manage.Utility.GetString(group.teamNameShortNo) : string.Empty);

			if (null != imgTeamColor && null != team)
			{
				UIUtil.SetColor(imgTeamColor, Manage.Utility.GetTeamColor(team.teamGroupTID));
			}
		}

		/// <summary>
		/// 팀 적용 (팀 유니트).
		/// </summary>
		public void Apply(TeamUnit unit)
		{
			if (null == unit)
			{
				return;
			}

			Apply(unit.teamTID);
		}

		/// <summary>
		/// 팀 마크만 적용.
		/// </summary>
		public void SetTeamMarkByTeamTID(int teamTID)
		{
			if (null == imgTeamMark)
			{
				return;
			}

			TeamResourceData data = TeamResourceTBL.GetData(teamTID);
			UIUtil.SetActive(imgTeamMark, null != data);
			if (null == data)
			{
				return;
			}

			SpriteAtlas atlas = Manage.Utility.GetAtlasTeamMark430();
			UIUtil.SetImage(imgTeamMark, (null != atlas) ? atlas.GetSprite(data.emblem_430) : null, false);
		}

		/// <summary>
		/// 구장 이름 적용 (0 이면 구장 숨김).
		/// </summary>
		public void SetStadiumByStadiumTID(int stadiumTID)
		{
			StadiumData data = (0 < stadiumTID) ? StadiumTBL.GetData(stadiumTID) : null;

			UIUtil.SetActive(goStadium, null != data);
			UIUtil.SetText(txtStadiumName, (null != data) ? Manage.Utility.GetString(data.nameStringTID) : string.Empty);
		}
	}
}
