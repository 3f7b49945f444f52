/*
 * Builds the weekly tie-break lobby screen. Init creates a top panel and a shared tie-break panel
 * under their roots, and passes the shared panel's clicks out through public Action fields set by
 * the owning scene. Apply fills the play count, the rank, the top panel and the shared panel, and
 * the Refresh_ methods update single parts later. Update counts down the play-count timer from
 * ConditionTimer and calls onPlayCountExpire once when the timer runs out.
 */
using System;

using UnityEngine;
using UnityEngine.UI;
using Lorrotix.UI;


public class ChallengeTieBreakWeeklySceneUI : UIBase
{
	#region 멤버변수

	[SerializeField]	Unit.UnitStringUI	stringsUIs;

	[SerializeField]	UILabel				label_Rank;
	[SerializeField]	UILabel				label_PlayCount;
	[SerializeField]	UILabel				label_PlayCountExpire;

	[SerializeField]	GameObject			go_RootCommon;
	[SerializeField]	GameObject			go_RootTop;

	ChallengeWeeklyTopUI				uiTop;
	ChallengeTieBreakCommonUI			uiCommon;

	/// <summary>
	/// True means the countdown is off; Init sets it so Update does nothing until Apply reads the
	/// timer.
	/// </summary>
	bool				isPlayCountExpire;

	#endregion
	#region 이벤트

	public Action<Challenge.Mode, Challenge.TieBreak.TeamType> onClickMyClub;
	public Action onClickRecommendTab;
	public Action<Challenge.Mode, Challenge.TieBreak.TeamType, int> onClickRecommend;
	public Action<Challenge.Mode, Challenge.TieBreak.TeamType, int> onClickLineupMyTeam;

	public Action<Challenge.Mode, int> onClickDifficult;
	public Action<Challenge.Mode, int, int> onClickLineupOpponentTeam;
	public Action onClickStart;

	public Action onPlayCountExpire;
	public Action onWeeklyExpire;

	public Action onClickAddCount;

    #endregion
    #region 프로퍼티
    ChallengeManager challengeMgr
	{
		get { return Singleton<ChallengeManager>.Inst; }
	}

	Challenge.TieBreak tieBreakMgr
    {
		get { return challengeMgr.tieBreakMgr; }
    }

	Challenge.TieBreak.Weekly weeklyMgr
	{
		get { return tieBreakMgr.weekly; }
	}
    #endregion

    #region UI 생성, 파괴
    public override void Init()
	{
		base.Init();

		if(null == uiTop)
			uiTop = MakeUI<ChallengeWeeklyTopUI>(go_RootTop, new UIResc(13005), true);
		if(null != uiTop)
		{
			// This copies the delegate held at this moment, so a later assignment to
			// onWeeklyExpire does not reach uiTop.
			uiTop.onWeeklyExpire = onWeeklyExpire;
		}

		if(null == uiCommon)
			uiCommon = MakeUI<ChallengeTieBreakCommonUI>(go_RootCommon, new UIResc(13020), true);
		if(null != uiCommon)
		{
			// These are this class's own methods, which read the public Action fields when
			// invoked, so handlers assigned after Init are still reached.
			uiCommon.onClickMyClub = OnClickMyClub;
			uiCommon.onClickRecommendTab = OnClickRecommendTab;
			uiCommon.onClickRecommend = OnClickRecommend;
			uiCommon.onClickLineupMyTeam = OnClickLineupMyTeam;
			uiCommon.onClickDifficult = OnClickDifficult;
			uiCommon.onClickLineupOpponentTeam = OnClickLineupOpponentTeam;
			uiCommon.onClickStart = OnClickStart;
		}

		SetStaticUIs();

		isPlayCountExpire = true;
	}

	public override void Clear()
	{
		base.Clear();
	}
	#endregion

	#region 스태틱 UI
	void SetStaticUIs()
    {
		Unit.UnitStringUI.Set(stringsUIs, 0, 960522);
		Unit.UnitStringUI.Set(stringsUIs, 1, 960552);
	}

	#endregion

	#region 갱신 루틴
	void Update()
	{
		// While counting, the label is redrawn every frame; the flag is set before the callback,
		// so expiry is reported only once.
		if(false == isPlayCountExpire)
		{
			UIUtil.SetText(label_PlayCountExpire, Manage.Utility.ToExpireTimerString(Singleton<ConditionTimer>.Inst.remainingTime));
			if(Singleton<ConditionTimer>.Inst.isExpire) // 티켓 갯수 증가
			{
				isPlayCountExpire = true;

				if(null != onPlayCountExpire)
					onPlayCountExpire();
			}
		}
	}
	#endregion

	#region Apply
	public void Apply(Challenge.Mode mode, int curDifficult, int[] difficults, ExpireTimer timer)
	{
		// The countdown starts only if the timer has not already expired.
		isPlayCountExpire = Singleton<ConditionTimer>.Inst.isExpire;

		SetPlayCount();
		SetRank();

		SetTop();
		SetCommon(mode, curDifficult, difficults);
    }

	public void Refresh_MyClub(Challenge.TieBreak.TeamType type, Roster roster, int teamTID, int overall)
    {
		if(null != uiCommon)
			uiCommon.Refresh_MyTeam(type, roster, teamTID, overall);
    }	

	public void Refresh_Opponent(int difficult, Roster roster, int teamTID)
    {
		if(null != uiCommon)
			uiCommon.Refresh_Opponent(difficult, roster, teamTID);
    }	

	public void Refresh_PlayCount()
	{
		SetPlayCount();
		if(null != uiCommon)
			uiCommon.Refresh_StartButton();
	}

	// 남은 기회
	void SetPlayCount()
	{
		// Shows current over max, for example "2/5".
		UIUtil.SetText(label_PlayCount, string.Format("{0}/{1}", challengeMgr.weeklyList.activeContent.playCount.current, challengeMgr.weeklyList.activeContent.playCount.max));
	}

    // 팀 랭킹
	void SetRank()
    {
		int rank = challengeMgr.userInfo.weeklyRank;
		// A rank below 1 shows a fixed string instead of a number; for example, 0 shows string
		// 960545, while 7 is formatted into string 960524.
		UIUtil.SetText(label_Rank, 1 > rank ? Manage.Utility.GetString(960545) : Manage.Utility.GetStringFormat(960524, Manage.Utility.GetMoneyText(challengeMgr.userInfo.weeklyRank)));
    }

    #region 상단
    void SetTop()
    {
        uiTop.Apply(Manage.Utility.GetString(weeklyMgr.tblData.nameID), 960537);
    }
    #endregion
    #region 챌린지 공용

    void SetCommon(Challenge.Mode mode, int curDifficult, int[] difficults)
    {
        if (null != uiCommon)
            uiCommon.Apply(mode, curDifficult, difficults);
    }
    #endregion
    #endregion

    #region UI 이벤트

    void OnClickStart()
    {
		// Each forwarder checks that its handler is set before calling it.
		if(null != onClickStart)
			onClickStart();
	}

	public void OnClickAddCount()
    {
		if(null != onClickAddCount)
			onClickAddCount();
	}

	void OnClickMyClub(Challenge.Mode mode, Challenge.TieBreak.TeamType type)
    {
		if(null != onClickMyClub)
			onClickMyClub(mode, type);
    }

	void OnClickRecommendTab()
    {
		if(null != onClickRecommendTab)
			onClickRecommendTab();
    }

	void OnClickRecommend(Challenge.Mode mode, Challenge.TieBreak.TeamType type, int teamTID)
    {
		if(null != onClickRecommend)
			onClickRecommend(mode, type, teamTID);
    }		

	void OnClickLineupMyTeam(Challenge.Mode mode, Challenge.TieBreak.TeamType type, int teamTID)
    {
		if(null != onClickLineupMyTeam)
			onClickLineupMyTeam(mode, type, teamTID);
    }

	void OnClickDifficult(Challenge.Mode mode, int difficult)
    {
		if(null != onClickDifficult)
			onClickDifficult(mode, difficult);
    }		

	void OnClickLineupOpponentTeam(Challenge.Mode mode, int selDfficult, int teamTID)
    {
		if(null != onClickLineupOpponentTeam)
			onClickLineupOpponentTeam(mode, selDfficult, teamTID);
    }

	#endregion
}
