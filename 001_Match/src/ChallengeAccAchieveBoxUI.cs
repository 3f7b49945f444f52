/*
 * Popup that shows the weekly accumulated achievement rewards of the active weekly content,
 * switching between the player's own progress and the all-user total. Open activates the UI and
 * runs Init, which sets up the frame, the static strings and the scroll list, then runs Apply,
 * which takes the schedule's expire timer and shows the My tab. Each tab click recolors both tab
 * buttons, fills the slider from the matching curr and max, and rebuilds the reward list from
 * ChallengeAchievementRewardTBL for the current schedule. Update refreshes the remaining-time
 * label each frame and closes the popup once the timer expires.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Unit;
using Lorrotix.UI;

/// <summary>
/// 주간 누적 업적 보상 UI
/// </summary>
public class ChallengeAccAchieveBoxUI : UIBase
{
    #region UNITY
    [SerializeField] private PopupFrameUI uiFrame = null;
    [SerializeField] private UnitStringUI stringUIs = null;
    [SerializeField] private UnitScrollRectUI uiScrollRect = null;
    [SerializeField] private Button[] tabs = null;
    [SerializeField] private UILabel label_WeeklyRecordType = null;
    [SerializeField] private UILabel label_RamainTime = null;
    [SerializeField] private Slider slider = null;
    [SerializeField] private UISprite sprite_SliderFill = null;
    [SerializeField] private UILabel label_RecordValue = null;
    #endregion

    #region OPEN/CLOSE
    /// <summary>
    /// Returns null if MainUI could not activate the popup. Init must run first: it sets isExpire
    /// to true, and Apply then sets it from the timer, so reversing them would leave the countdown
    /// stopped.
    /// </summary>
    public static ChallengeAccAchieveBoxUI Open()
    {
        ChallengeAccAchieveBoxUI instance = MainUI.ActiveUI<ChallengeAccAchieveBoxUI>(UI.ChallengeAccAchieveBoxUI, new UIResc(13002), 920);
        if(null != instance)
        {
            instance.Init();
            instance.Apply();
        }
        return instance;
    }
    /// <summary>
    /// Does nothing when MainUI has no instance of this popup.
    /// </summary>
    public static void Close()
    {
        ChallengeAccAchieveBoxUI instance = MainUI.GetUI<ChallengeAccAchieveBoxUI>(UI.ChallengeAccAchieveBoxUI);
        if (null != instance)
        {
            instance.OnClickClose();
        }
    }
    #endregion

    #region PROPERTIES
    private ChallengeManager challengeMgr
    {
        get 
        {
            return Singleton<ChallengeManager>.Inst;
        }
    }
    private Challenge.WeeklyContentList weekly
    {
        get 
        {
            return challengeMgr.weeklyList;
        }
    }
    #endregion

    #region Override Method
    public override void Init()
    {
        base.Init();

        SetFrame();
        SetStaticUIs();

        if (null != uiScrollRect)
        {
            uiScrollRect.Init();
        }
        // Keeps Update idle until Apply has loaded a timer.
        isExpire = true;
    }
    public override void Clear()
    {
        base.Clear();
    }
    /// <summary>
    /// Treats a close request as hiding the popup and always reports it as handled.
    /// </summary>
    public override bool Shuts()
    {
        OnClickClose();
        return true;
    }
    #endregion

    #region Private Method - Set
    private void SetStaticUIs()
    {
        // 필터
        UnitStringUI.Set(stringUIs, 0, 960018);     // 내 현황
        UnitStringUI.Set(stringUIs, 1, 960019);     // 전체 유저
        // 기록명
        UnitStringUI.Set(stringUIs, 2, 960020);     // 총 획득 포인트
        // 헤더
        UnitStringUI.Set(stringUIs, 3, 960021);     // 목표 기록
        UnitStringUI.Set(stringUIs, 4, 960022);     // 보상
    }
    #endregion
    #region Private Method - List
    private void ClearList()
    {
        if (null != uiScrollRect)
        {
            uiScrollRect.RemoveAll();
        }
    }
    #endregion

    /// <summary>
    /// Timer read from the active weekly schedule in Apply.
    /// </summary>
    ExpireTimer remainTimer;
    /// <summary>
    /// While true, Update does nothing; it is set on expiry so OnClickClose runs once.
    /// </summary>
    bool isExpire = false;
    void Update()
    {
        if (false == isExpire)
        {
            UIUtil.SetText(label_RamainTime, Manage.Utility.GetStringFormat(960024, Manage.Utility.ToExpireTimerString(remainTimer)));
            // The label is written before the expiry check. Setting isExpire before closing keeps
            // later frames from closing again.
            if (remainTimer.isExpire)
            {
                isExpire = true;
                OnClickClose();
            }
        }
    }

    #region Public Metohd - Apply
    public void Apply()
    {
        remainTimer = weekly.activeContent.schedule.expireTimer;
        // An already expired timer leaves isExpire true, so Update neither refreshes the label nor
        // closes the popup.
        isExpire = remainTimer.isExpire;
        // The popup always opens on the My tab.
        OnClickMy();
    }
    private void Setting(Challenge.Achievement type)
    {
        SetSlider(type);
        SetRecordType();
        SetList(type);

        if (null != sprite_SliderFill)
        {
            // The fill is white for the My tab and green for AllUser.
            Lorrotix.UI.ColorUnitUtility.SetColorUnit(sprite_SliderFill, (type == Challenge.Achievement.My ? Lorrotix.UI.ColorUnit.State.WHITE : Lorrotix.UI.ColorUnit.State.GREEN));
        }
    }
    private void SetFrame()
    {
        if (null != uiFrame)
        {
            uiFrame.Init();
            uiFrame.SetTitle(960023);   // 이벤트 보상
        }
    }
    private void SetSlider(Challenge.Achievement type)
    {
        int curr = (type == Challenge.Achievement.My ? weekly.activeContent.my.curr : weekly.activeContent.allUser.curr);
        int max = (type == Challenge.Achievement.My ? weekly.activeContent.my.max : weekly.activeContent.allUser.max);

        // A max of 0 or below gives 0 instead of dividing by zero; curr 250 of max 1000 gives
        // 0.25. A curr above max is not clamped here.
        float percent = (max <= 0 ? 0f : (float)curr / (float)max);

        UIUtil.SetSlider(slider, percent);
        // The label shows the raw curr, not the percentage.
        UIUtil.SetText(label_RecordValue, Manage.Utility.GetMoneyText(curr));
    }
    private void SetRecordType()
    {
        UIUtil.SetText(label_WeeklyRecordType, Manage.Utility.GetStringFormat(960025, Challenge.Utility.GetAchievementName(weekly.achievementKind)));       // [%s] 절정기록
    }
    private void SetButton(int index, bool isOn)
    {
        // Out-of-range indexes and unassigned tab slots are ignored.
        if (tabs.Length <= index)
        {
            return;
        }

        if (null == tabs[index])
        {
            return;
        }

        ColorSetterUtil.SetColorSetter(tabs[index], isOn? ColorSetter.State.WHITE : ColorSetter.State.BLACK);
    }
    private void SetList(Challenge.Achievement type)
    {
        // Old rows are removed first even when the table has no rewards, so such a tab shows an
        // empty list.
        ClearList();

        // The tab's enum value is passed as an int together with scheduleID, so the My and AllUser
        // rewards are looked up separately.
        List<ChallengeAchievementRewardData> rewards = ChallengeAchievementRewardTBL.GetDatas(weekly.scheduleID, (int)type);
        if(null == rewards)
        {
            return;
        }

        for (int i = 0; i < rewards.Count; ++i)
        {
            AddItem(rewards[i]);
        }

        // Scrolls back to the start after refilling, so a tab switch does not keep the previous
        // offset.
        uiScrollRect.ResetPosition();
    }
    private void AddItem(ChallengeAchievementRewardData data)
    {
        // A null item from the scroll rect is skipped without applying data.
        ChallengeAccAchieveListItemUI item = uiScrollRect.AddItem<ChallengeAccAchieveListItemUI>();
        if (item != null)
        {
            item.Apply(data);
        }
    }

    #endregion


    #region Public Method - Event
    public void OnClickMy()
    {
        // Tab 0 is My and tab 1 is AllUser; both are recolored so only the chosen tab shows white.
        SetButton(0, true);
        SetButton(1, false);
        Setting(Challenge.Achievement.My);
    }
    public void OnClickAllUser()
    {
        SetButton(0, false);
        SetButton(1, true);
        Setting(Challenge.Achievement.AllUser);
    }
    public void OnClickClose()
    {
        // Only hides the popup; the list and the timer stay as they were until the next Open.
        SetActive(false);
    }
    #endregion
}
