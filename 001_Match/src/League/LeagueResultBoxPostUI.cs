/*
 * Fills the post-season result box with the last series the user's team played and its win counts.
 * Apply walks the series types from PostSeason_C up to PostSeason_S and keeps the latest one that
 * has a user match, so if the user played two series the second is shown; with none, both texts
 * are emptied.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 리그 결과 박스 : 포스트시즌 결과 (유저 팀이 마지막으로 치른 시리즈의 승패).
/// </summary>
public class LeagueResultBoxPostUI : UIBase
{
	[SerializeField] Text text_Series = null;		//!< 시리즈.
	[SerializeField] Text text_Score = null;		//!< 시리즈 승수 (원정 : 홈).
	[SerializeField] Button button_Next = null;

	public System.Action onNext { get; set; }

	LeagueSeason.ScheduleManager scheduleMgr => LeagueManager.Inst.scheduleMgr;

	public override void Init()
	{
		base.Init();
		if (null != button_Next)
		{
			button_Next.onClick.RemoveListener(OnClickNext);
			button_Next.onClick.AddListener(OnClickNext);
		}
	}

	public void Apply()
	{
		LeagueSeason.PostSeasonSchedule last = null;
		for (LeagueSeason.SeriesType type = LeagueSeason.SeriesType.PostSeason_C; type <= LeagueSeason.SeriesType.PostSeason_S; ++type)
		{
			LeagueSeason.PostSeasonSchedule schedule = scheduleMgr.postSeason.FindScheduleByUserMatch(type);
			if (null != schedule)
				last = schedule;
		}

		if (null == last)
		{
			UIUtil.SetText(text_Series, string.Empty);
			UIUtil.SetText(text_Score, string.Empty);
			return;
		}

		UIUtil.SetText(text_Series, last.seriesType.ToString());
		// Away wins come first, so 2 away and 3 home wins show as 2 : 3.
		UIUtil.SetText(text_Score, string.Format("{0} : {1}", last.awayWinCount, last.homeWinCount));
	}

	void OnClickNext()
	{
		if (null != onNext)
			onNext();
	}
}
