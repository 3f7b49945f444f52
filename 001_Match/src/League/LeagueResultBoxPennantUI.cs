/*
 * Fills the pennant race result box with the user team's rank and win-draw-loss record, and turns
 * on the post-season mark from the schedule info. Init wires the Next button to OnClickNext, which
 * calls whatever onNext the owner set; Apply reads the schedule manager each time it runs.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 리그 결과 박스 : 페넌트레이스 결과 (유저 팀 순위와 승패무).
/// </summary>
public class LeagueResultBoxPennantUI : UIBase
{
	[SerializeField] Text text_Ranking = null;		//!< 순위.
	[SerializeField] Text text_Record = null;		//!< 승-무-패.
	[SerializeField] GameObject go_PostSeason = null;	//!< 포스트시즌 진출 표시.
	[SerializeField] Button button_Next = null;

	public System.Action onNext { get; set; }

	LeagueSeason.ScheduleManager scheduleMgr => LeagueManager.Inst.scheduleMgr;

	public override void Init()
	{
		base.Init();
		if (null != button_Next)
		{
			// Removing before adding keeps a second Init from registering OnClickNext twice, so
			// one click calls onNext once.
			button_Next.onClick.RemoveListener(OnClickNext);
			button_Next.onClick.AddListener(OnClickNext);
		}
	}

	public override void Clear()
	{
		UIUtil.SetText(text_Ranking, string.Empty);
		UIUtil.SetText(text_Record, string.Empty);
		UIUtil.SetActive(go_PostSeason, false);
		base.Clear();
	}

	public void Apply()
	{
		LeagueSeason.Team team = scheduleMgr.userTeam;
		if (null == team)
		{
			Clear();
			return;
		}

		LeagueSeason.TeamRankInfo rank = team.rankInfo;
		UIUtil.SetText(text_Ranking, rank.ranking.ToString());
		UIUtil.SetText(text_Record, string.Format("{0}-{1}-{2}", rank.winCount, rank.drawCount, rank.loseCount));
		UIUtil.SetActive(go_PostSeason, scheduleMgr.scheduleInfo.isHasPostSeason);
	}

	void OnClickNext()
	{
		if (null != onNext)
			onNext();
	}
}
