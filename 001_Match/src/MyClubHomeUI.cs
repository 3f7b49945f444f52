using System;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using Unit;

/// <summary>
/// 마이클럽 홈 : 클럽 (팀, 구단주, 전력), 대전 랭킹 (내 순위와 상위 유저), 시즌 진행과 각 화면으로 가는 버튼.
/// </summary>
public class MyClubHomeUI : UIBase
{
	[SerializeField] UnitTeamUI	unitTeam;			//!< 클럽의 팀.
	[SerializeField] Text		txtUserName;		//!< 구단주.
	[SerializeField] Text		txtTeamOverall;		//!< 팀 전력.
	[SerializeField] Text		txtRanking;			//!< 대전 순위 (액션 / 하이라이트 상위 유저).
	[SerializeField] Text		txtSeason;			//!< 시즌 진행.

	public Action onClickVersus;
	public Action onClickSeason;
	public Action onClickLineup;
	public Action onClickTeam;
	public Action onClickAuction;

	public void Apply(MyClubManager myClubMgr)
	{
		if (null != unitTeam)
			unitTeam.Apply(myClubMgr.teamTID);
		UIUtil.SetText(txtUserName, myClubMgr.userInfo.accountName);
		UIUtil.SetText(txtTeamOverall, myClubMgr.mainRosterOverall.ToString());

		MyClub.MainMenuInfo info = myClubMgr.mainMenuInfo;
		StringBuilder sb = new StringBuilder();
		sb.AppendFormat("{0} {1} / {2} {3}", Manage.Utility.GetString(929114), info.myActionRank, Manage.Utility.GetString(929188), info.myHighlightRank);
		for (int type = 0; type < 2; ++type)
		{
			System.Collections.Generic.List<MainMenu.Ranker> rankers = info.rankers.Get(type);
			if (null == rankers)
				continue;
			foreach (MainMenu.Ranker ranker in rankers)
			{
				if (ranker.isValid)
					sb.AppendFormat("\n{0} {1}. {2}", Manage.Utility.GetString(0 == type ? 929114 : 929188), ranker.ranking, ranker.accountName);
			}
		}
		UIUtil.SetText(txtRanking, sb.ToString());

		MyClub.Season season = myClubMgr.season;
		UIUtil.SetText(txtSeason, season.isCreate ? string.Format("{0} {1}/{2}", Manage.Utility.GetString(929115), season.progressGameCount, season.maxGameCount) : string.Empty);
	}

	/// <summary>
	/// (버튼) 대전.
	/// </summary>
	public void OnClickVersus()
	{
		if (null != onClickVersus) onClickVersus();
	}

	/// <summary>
	/// (버튼) 시즌.
	/// </summary>
	public void OnClickSeason()
	{
		if (null != onClickSeason) onClickSeason();
	}

	/// <summary>
	/// (버튼) 라인업 보기.
	/// </summary>
	public void OnClickLineup()
	{
		if (null != onClickLineup) onClickLineup();
	}

	/// <summary>
	/// (버튼) 팀 운영 : 편성, 팀 정보 (스태프, 장비, 스카우트), 선수 카드 (합성, 방출).
	/// </summary>
	public void OnClickTeam()
	{
		if (null != onClickTeam) onClickTeam();
	}

	public void OnClickTeamInfo()	{ TeamInfoUI.Open(); }
	public void OnClickCards()		{ SmallCardListBoxUI.Open(); }

	/// <summary>
	/// (버튼) 경매장.
	/// </summary>
	public void OnClickAuction()
	{
		if (null != onClickAuction) onClickAuction();
	}
}
