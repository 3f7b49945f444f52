/*
 * Header strip for the weekly ranking and long-term challenge screens. After Init and Apply it
 * shows a title, a rule tooltip and a countdown to the end of the active weekly schedule. Its
 * buttons request the user ranking or the former rankers from the server, or open the accumulated
 * reward popup. When the countdown ends, the label switches to string 960532 and onWeeklyExpire is
 * raised once.
 */
using System;
using UnityEngine;
using Net;
using Unit;

/// <summary>
/// 주간랭킹+장기도전 컨텐츠 상단 UI
/// </summary>
public class ChallengeWeeklyTopUI : UIBase
{
    #region UNITY
    [SerializeField] private UnitStringUI stringsUIs = null;
    [SerializeField] private Lorrotix.UI.UILabel label_Title = null;
    [SerializeField] private ToolTipUI toolTip_Rule = null;
    [SerializeField] private Lorrotix.UI.UILabel label_WeeklyExpire = null;
    #endregion

    ExpireTimer weeklyTimer;
    bool isWeeklyExpire;
    public Action onWeeklyExpire;

    #region PROPERTIES
    private Challenge.WeeklyContentList weeklyMgr
    {
        get 
        {
            return Singleton<ChallengeManager>.Inst.weeklyList;
        }
    }
    #endregion

    #region Override Method
    public override void Init()
    {
        base.Init();
        SetStaticUIs();

        // Keeps Update idle until Apply supplies a timer.
        isWeeklyExpire = true;

        if (null != toolTip_Rule)
        {
            toolTip_Rule.Init();
        }
    }
    #endregion

    #region Private Method - Set
    private void SetStaticUIs()
    {
        // 헤더 주석
        UnitStringUI.Set(stringsUIs, 0, 960009);        // 새로운 스테이지
        UnitStringUI.Set(stringsUIs, 1, 960008);        // 주간 랭킹
        UnitStringUI.Set(stringsUIs, 2, 960007);        // 주간 절정기록
        UnitStringUI.Set(stringsUIs, 3, 960039);        // 상세기록
    }
    #endregion

    #region Public Method - Apply
    void Update()
    {
        if(false == isWeeklyExpire)
        {
            UIUtil.SetText(label_WeeklyExpire, Manage.Utility.ToExpireTimerString(weeklyTimer));
            // Expiry is checked after the remaining time is written, and then the label is
            // overwritten with the end text. Setting isWeeklyExpire keeps this block from running
            // again.
            if(weeklyTimer.isExpire)
            {
                isWeeklyExpire = true;
                UIUtil.SetText(label_WeeklyExpire, 960532);         // 종료
                if(null != onWeeklyExpire)
                {
                    onWeeklyExpire();
                }
            }
        }
    }

    public void Apply(string title, int toolTipID)
    {
        weeklyTimer = weeklyMgr.activeContent.schedule.expireTimer;
        // If the timer has already run out, Update stays idle, so neither the end text nor
        // onWeeklyExpire is produced.
        isWeeklyExpire = weeklyTimer.isExpire;

        SetTitle(title);
        SetToolTip(toolTipID);
    }
    private void SetTitle(string title)
    {
        UIUtil.SetText(label_Title, title);
    }
    private void SetToolTip(int stringID)
    {
        if (null != toolTip_Rule)
        {
            toolTip_Rule.SetString(stringID);
        }
    }
    #endregion

    #region Public Method - Event
    public void OnClickUserRank()
    {
        // Always requests page 1 of the user ranking.
        GProtocol.OnSend_R_CHALLENGE_WEEKLY_USER_RANK(1);
    }
    public void OnClickFormerRanker()
    {
        // Requests the former rankers of the current weekly schedule.
        GProtocol.OnSend_R_CHALLENGE_FORMER_RANKER(weeklyMgr.scheduleID);
    }
    public void OnClickAccAchieve()
    {
        ChallengeAccAchieveBoxUI.Open();
    }
    #endregion
}
