using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 시즌 라인업 보기 박스 : 시즌 팀 하나의 이름, 성적과 라인업.
/// </summary>
public class SeasonLineupViewBoxUI : UIBase
{
	[SerializeField] Text	txtTeamName;	//!< 팀 이름.
	[SerializeField] Text	txtRecord;		//!< 순위와 승-패-무.
	[SerializeField] Text	txtLineup;		//!< 라인업.

	public static SeasonLineupViewBoxUI Open(LeagueSeason.Team team)
	{
		if (null == team)
			return null;

		SeasonLineupViewBoxUI instance = MainUI.ActiveUI<SeasonLineupViewBoxUI>(UI.SeasonLineupViewBoxUI, new UIResc("MyClub", "SeasonLineupViewBoxUI"), 920, true);
		if (null != instance)
		{
			UIUtil.SetText(instance.txtTeamName, Manage.Utility.GetTeamNameFromTeamTID(team.teamTID));
			UIUtil.SetText(instance.txtRecord, string.Format("{0}. {1}-{2}-{3}", team.rankInfo.ranking, team.rankInfo.winCount, team.rankInfo.loseCount, team.rankInfo.drawCount));
			UIUtil.SetText(instance.txtLineup, MyClubLineupViewBoxUI.GetLineupText(team.teamRoster));
		}
		return instance;
	}

	public override bool Shuts()
	{
		OnClickClose();
		return true;
	}

	/// <summary>
	/// (버튼) 닫기.
	/// </summary>
	public void OnClickClose()
	{
		SetActive(false);
	}
}
