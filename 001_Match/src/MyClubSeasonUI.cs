using System;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using LeagueSeason;

/// <summary>
/// 마이클럽 시즌 : 시즌 진행 (레벨, 시리즈, 라운드, 경기 수), 순위표, 유저 팀의 다음 경기. 시즌이 없으면 시작 버튼.
/// </summary>
public class MyClubSeasonUI : UIBase
{
	[SerializeField] Text	txtSeason;		//!< 시즌 진행.
	[SerializeField] Text	txtStandings;	//!< 순위표 (순위. 팀 승-패-무).
	[SerializeField] Text	txtMatch;		//!< 다음 경기 (원정 vs 홈).

	public Action onClickStart;
	public Action onClickMatch;
	public Action onClickLineup;
	public Action onClickAutoPlay;
	public Action onClickCheat;

	public void Apply(MyClub.Season season)
	{
		ScheduleManager scheduleMgr = season.scheduleMgr;
		if (!season.isCreate)
		{
			UIUtil.SetText(txtSeason, string.Empty);
			UIUtil.SetText(txtStandings, string.Empty);
			UIUtil.SetText(txtMatch, string.Empty);
			return;
		}

		UIUtil.SetText(txtSeason, string.Format("Lv.{0} {1} {2}R {3}/{4}", scheduleMgr.level, scheduleMgr.seriesType, scheduleMgr.roundNumber, season.progressGameCount, season.maxGameCount));

		StringBuilder sb = new StringBuilder();
		TeamRanking ranking = scheduleMgr.teamRanking.GetRanking(0);
		if (null != ranking)
		{
			foreach (TeamRankInfo rank in ranking.teamRanks)
			{
				if (0 < sb.Length) sb.Append('\n');
				sb.AppendFormat("{0}. {1} {2}-{3}-{4}", rank.ranking, Manage.Utility.GetTeamNameFromTeamTID(rank.teamID), rank.winCount, rank.loseCount, rank.drawCount);
			}
		}
		UIUtil.SetText(txtStandings, sb.ToString());

		MatchPlay match = scheduleMgr.GetUserMatchPlay();
		UIUtil.SetText(txtMatch, (null == match) ? string.Empty
			: string.Format("{0} vs {1}", Manage.Utility.GetTeamNameFromTeamTID(match.awayTeamTID), Manage.Utility.GetTeamNameFromTeamTID(match.homeTeamTID)));
	}

	/// <summary>
	/// (버튼) 시즌 시작.
	/// </summary>
	public void OnClickStart()
	{
		if (null != onClickStart) onClickStart();
	}

	/// <summary>
	/// (버튼) 경기 시작.
	/// </summary>
	public void OnClickMatch()
	{
		if (null != onClickMatch) onClickMatch();
	}

	/// <summary>
	/// (버튼) 상대 팀 라인업.
	/// </summary>
	public void OnClickLineup()
	{
		if (null != onClickLineup) onClickLineup();
	}

	/// <summary>
	/// (버튼) 경기 일괄 보고.
	/// </summary>
	public void OnClickAutoPlay()
	{
		if (null != onClickAutoPlay) onClickAutoPlay();
	}

	/// <summary>
	/// (버튼) 시즌 운영 도구.
	/// </summary>
	public void OnClickCheat()
	{
		if (null != onClickCheat) onClickCheat();
	}
}
