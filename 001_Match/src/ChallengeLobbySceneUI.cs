/*
 * Lobby screen that holds the weekly, daily and shop group panels. Init wires the weekly and daily
 * panels' clicks to OnClickContent, which forwards the content ID to onClickContent, set by
 * ChallengeLobbyScene. Apply hands every panel one shared SetInfo. SetInfo computes every value on
 * read from the ChallengeManager, ConditionTimer and UserInfo singletons. Update polls the shared
 * timer and raises onTomorrow when it expires.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;
using Challenge;
using Lorrotix.UI;

public class ChallengeLobbySceneUI : UIBase
{
    #region variable

    /// 주간/일일도전 컨텐츠
    [SerializeField] private ChallengeLobbyWeeklyGroupUI weeklyUI = null;

    /// 일일도전 목록 영역
    [SerializeField] private ChallengeLobbyDailyGroupUI daily = null;

    /// 상점
    [SerializeField] private ChallengeLobbyShopGroupUI shopUI = null;

    #endregion

    #region property

    /// <summary>
    /// It is created lazily and shared through a static field. SetInfo stores nothing, so reusing
    /// the same instance still returns current data on each read.
    /// </summary>
    public static SetInfo setInfo
    {
        get
        {
            if (_setInfo == null)
                _setInfo = new SetInfo();
            return _setInfo;
        }
    }

    #endregion

    #region "callback"

    /// <summary>
    /// 컨텐츠 선택 콜백
    /// </summary>
    public Action<int> onClickContent;

    /// <summary>
    /// 내일되면 콜백
    /// </summary>
    public Action onTomorrow;

    #endregion

    /// <summary>
    /// The panels are bound to this class's OnClickContent, which reads onClickContent at click
    /// time, so the scene may assign the callback after Init.
    /// </summary>
    public override void Init()
    {
        base.Init();

        if (null != weeklyUI)
        {
            weeklyUI.Init();
            weeklyUI.onClickContent = OnClickContent;
        }

        if (null != daily)
        {
            daily.Init();
            daily.onClickContent = OnClickContent;
        }

        if (null != shopUI)
        {
            shopUI.Init();
        }
    }

    /// <summary>
    /// Each panel whose serialized reference is set gets the same SetInfo. This runs directly from
    /// ChallengeLobbyScene.Adjust and again whenever RefreshUI calls it.
    /// </summary>
    public void Apply()
    {
        if (null != weeklyUI)
        {
            weeklyUI.Apply(setInfo);
        }

        if (null != daily)
        {
            daily.Apply(setInfo);
        }

        if (null != shopUI)
        {
            shopUI.Apply(setInfo);
        }
    }

    /// <summary>
    /// It is checked every frame, and onTomorrow runs on each frame in which isExpire is true.
    /// </summary>
    private void Update()
    {
        if (Singleton<ConditionTimer>.Inst.isExpire)
        {
            if (null != onTomorrow)
                onTomorrow();
        }
    }

    /// <summary>
    /// A null sprite is ignored. Otherwise the atlas image is set by name first, then the colour
    /// state.
    /// </summary>
    public void SetSpriteState(UISprite sprite, ColorSetter.State state, string textureName)
    {
        if (null != sprite)
        {
            UIUtil.SetImageWithAtlas(sprite, textureName);
            ColorSetterUtil.SetColorSetter(sprite, state);
        }
    }

    #region button callback

    public void OnClickExplain()
    {

    }

    /// <summary>
    /// Both the weekly and the daily panels end up here. If onClickContent is unset, a click does
    /// nothing.
    /// </summary>
    public void OnClickContent(int contentTID)
    {
        if (null != onClickContent)
            onClickContent(contentTID);
    }

    #endregion

    #region subclass

    /// <summary>
    /// It is a read-only view of the active weekly content. Every weekly-based property yields 0,
    /// an empty string, null or a default value when weeklyBase is null, so panels can read it
    /// without checks. The reset time and the challenge point do not depend on weeklyBase.
    /// </summary>
    public class SetInfo
    {
        public WeeklyBase weeklyBase
        {
            get
            {
                // This is null whenever the weekly list is not valid, even if it has an active
                // content.
                return !Singleton<ChallengeManager>.Inst.weeklyList.isVaild ? null : Singleton<ChallengeManager>.Inst.weeklyList.activeContent;
            }
        }

        public int weeklyContentID
        {
            get
            {
                // ChallengeLobbyWeeklyGroupUI stores this as the contentID it reports on click.
                // That value is 0 without active content.
                return null == weeklyBase ? 0 : weeklyBase.tID;
            }
        }

        public string weeklyDeadlineString
        {
            get
            {
                return null == weeklyBase ? string.Empty : Manage.Utility.ToExpireTimerString(weeklyBase.schedule.expireTimer);
            }
        }

        public Sprite weeklyContentLobbyImage
        {
            get
            {
                return null == weeklyBase ? null : Challenge.Utility.GetWeeklyLobbyImage(weeklyBase.attribute.uiSettingTID);
            }
        }

        public string weeklyContentLobbyTitle
        {
            get
            {
                return null == weeklyBase ? string.Empty : Manage.Utility.GetString(weeklyBase.attribute.nameStringTID);
            }
        }

        public string weeklyContentLobbyExplain
        {
            get
            {
                return null == weeklyBase ? string.Empty : Challenge.Utility.GetWeeklyLobbyExplainString(weeklyBase.attribute.uiSettingTID);
            }
        }

        public int weeklyAllUserAchieveKind
        {
            get
            {
                // It looks up the same schedule as weeklyMyAchieveKind, but for the all-user
                // achievement.
                return null == weeklyBase ? 0 : Challenge.Utility.GetAchievementKind(weeklyBase.schedule.scheduleID, Challenge.Achievement.AllUser);
            }
        }

        public int weeklyMyAchieveKind
        {
            get
            {
                return null == weeklyBase ? 0 : Challenge.Utility.GetAchievementKind(weeklyBase.schedule.scheduleID, Challenge.Achievement.My);
            }
        }

        public string weeklyAllUserAchieveKindString
        {
            get
            {
                return null == weeklyBase ? string.Empty : Manage.Utility.GetStringFormat(960102, Challenge.Utility.GetAchievementName(weeklyAllUserAchieveKind));
            }
        }

        public string weeklyAllUserAchieveValueString
        {
            get
            {
                // It is shaped as "curr/max", each part formatted by GetMoneyText. For example,
                // curr 1500 with max 3000 becomes the two formatted values joined by a slash.
                return null == weeklyBase ? string.Empty : string.Format("{0}/{1}", Manage.Utility.GetMoneyText(allUserAchievementState.curr), Manage.Utility.GetMoneyText(allUserAchievementState.max));
            }
        }

        public string weeklyMyAchieveKindString
        {
            get
            {
                return null == weeklyBase ? string.Empty : Manage.Utility.GetStringFormat(960103, Challenge.Utility.GetAchievementName(weeklyMyAchieveKind));
            }
        }

        public string weeklyMyAchieveValueString
        {
            get
            {
                // Unlike the all-user value, this shows only the current amount and no maximum.
                return null == weeklyBase ? string.Empty : Manage.Utility.GetMoneyText(myAchievementState.curr);
            }
        }

        public PlayCountState playCount
        {
            get
            {
                return weeklyBase == null ? default(PlayCountState) : weeklyBase.playCount;
            }
        }

        public ExpireTimer playCountResetTime
        {
            get
            {
                // It comes from the shared ConditionTimer, the same timer whose isExpire triggers
                // onTomorrow, not from the weekly content.
                return Singleton<ConditionTimer>.Inst.remainingTime;
            }
        }

        public string playCountResetTimeString
        {
            get
            {
                return Manage.Utility.GetStringFormat(960104, Manage.Utility.ToExpireTimerString(Singleton<ConditionTimer>.Inst.remainingTime));
            }
        }

        public AchievementState allUserAchievementState
        {
            get
            {
                return weeklyBase == null ? default(AchievementState) : weeklyBase.allUser;
            }
        }

        public AchievementState myAchievementState
        {
            get
            {
                return weeklyBase == null ? default(AchievementState) : weeklyBase.my;
            }
        }

        public List<ChallengeAchievementRewardData> acheievementRewards
        {
            get
            {
                // These are the all-user rewards for the current schedule. The list is null
                // without active content, which makes SetGaugeUI skip building gauge items.
                return null == weeklyBase ? null : Challenge.Utility.GetAchievementRewardList(Challenge.Achievement.AllUser, weeklyBase.schedule.scheduleID);
            }
        }

        public long challengePoint
        {
            get
            {
                // It is read live from the user's money and is shown by the shop panel.
                return Singleton<UserInfo>.Inst.GetMoney(MoneyType.ChallengePoint);
            }
        }
    }

    #endregion

    #region local

    private static SetInfo _setInfo;

    #endregion


}
