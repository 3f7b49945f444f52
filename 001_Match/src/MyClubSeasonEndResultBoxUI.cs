using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 마이클럽 시즌 종료 결과 박스 : 끝난 시즌 (레벨, 마지막 시리즈) 과 유저 팀의 순위, 성적. 확인하면 시즌을 정리한다.
/// </summary>
public class MyClubSeasonEndResultBoxUI : UIBase
{
	[SerializeField] Text	txtResult;		//!< 시즌 레벨과 마지막 시리즈.
	[SerializeField] Text	txtRecord;		//!< 유저 팀의 순위와 승-패-무.

	Action onOk;

	public static MyClubSeasonEndResultBoxUI Open(Net.MyClubSeasonEndData endData, Action onOk)
	{
		MyClubSeasonEndResultBoxUI instance = MainUI.ActiveUI<MyClubSeasonEndResultBoxUI>(UI.MyClubSeasonEndResultBoxUI, new UIResc("MyClub", "MyClubSeasonEndResultBoxUI"), 920, true);
		if (null != instance)
		{
			instance.onOk = onOk;
			UIUtil.SetText(instance.txtResult, (null == endData) ? string.Empty : string.Format("Lv.{0} {1}", endData.leagueLevel, endData.seriesType));

			LeagueSeason.Team team = Singleton<MyClubManager>.Inst.season.userTeam;
			UIUtil.SetText(instance.txtRecord, (null == team) ? string.Empty
				: string.Format("{0}. {1}-{2}-{3}", team.rankInfo.ranking, team.rankInfo.winCount, team.rankInfo.loseCount, team.rankInfo.drawCount));
		}
		return instance;
	}

	public override bool Shuts()
	{
		OnClickOk();
		return true;
	}

	/// <summary>
	/// (버튼) 확인.
	/// </summary>
	public void OnClickOk()
	{
		SetActive(false);
		if (null != onOk) onOk();
	}
}
