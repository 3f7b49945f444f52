/*
 * Keeps the challenge mode's content lists, rankings, match data and tie-break state on one
 * singleton. Initialize creates only the parts that are still null, so calling it again keeps
 * existing state. Destroy releases each part and nulls it, so a later Initialize rebuilds
 * everything fresh.
 */
using AssetBundles;
using UnityEngine;
using DG.Tweening;

public class ChallengeManager : Singleton<ChallengeManager>
{
	/// <summary>
	/// Never assigned in this class; it must be set before GetMainMenuInfo, which reads weeklyRank
	/// from it.
	/// </summary>
	public Challenge.UserInfo userInfo;
	public Challenge.WeeklyContentList weeklyList
	{
		get; private set;
	}

	public Challenge.DailyContentList dailyList
	{
		get; private set;
	}

	public MainMenu.RankerEx rankers
	{
		get; private set;
	}

    public Challenge.TieBreak tieBreakMgr
    {
        get; private set;
    }

    public Match.DataManager matchDataMgr {
        get; private set;
    }

	/// <summary>
	/// Null checks let Destroy run twice, or before Initialize, without touching released parts.
	/// </summary>
	public void Destroy()
	{
		if(weeklyList != null) {
			weeklyList.Destroy();
			weeklyList = null;
		}
		if(dailyList != null) {
			dailyList.Destroy();
			dailyList = null;
		}
		if(rankers != null) {
			rankers.Clear();
			rankers = null;
		}
        if(matchDataMgr != null) {
            matchDataMgr.Destroy();
            matchDataMgr = null;
        }
        if(tieBreakMgr != null) {
            tieBreakMgr.Reset();
            tieBreakMgr = null;
        }
    }

	public void Initialize()
	{
		if (weeklyList == null)
		{
			weeklyList = new Challenge.WeeklyContentList();
			weeklyList.Initialize();
		}

		if (dailyList == null)
		{
			dailyList = new Challenge.DailyContentList();
			dailyList.Initialize();
		}

		if (rankers == null)
		{
			rankers = new MainMenu.RankerEx();
		}

        if(matchDataMgr == null) {
            matchDataMgr = new Match.DataManager(Match.GameMode.Challenge);
        }

        if(tieBreakMgr == null) {
            tieBreakMgr = new Challenge.TieBreak();
        }
    }

	/// <summary>
	/// Needs Initialize first, since weeklyList is read directly.
	/// </summary>
	public Challenge.MainMenuInfo GetMainMenuInfo()
	{
		// When the weekly list is not valid, the content ID and progress fall back to 0, while the
		// rank still comes from userInfo.
		return new Challenge.MainMenuInfo(!weeklyList.isVaild ? 0 : weeklyList.activeContent.tID, userInfo.weeklyRank, !weeklyList.isVaild ? 0 : weeklyList.activeContent.my.curr);
	}
}
