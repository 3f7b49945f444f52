/*
 * Weekly ranking popup: it shows the player's own rank, weekly point and expected reward, one page
 * of ranked users with their rewards, page navigation, and the point title of the active weekly
 * content. Open activates and initialises it, and Refresh re-applies new ranker data to a popup
 * that is already open. Apply takes the page numbers from ChallengeRankers and the player's own
 * data from ChallengeManager's userInfo. Prev and Next do not change the page themselves: they
 * raise onClickPage with the requested number, and the display only moves when new data arrives
 * through Refresh.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Net;
using Unit;
using Lorrotix.UI;

/// <summary>
/// 주간랭킹 팝업
/// </summary>
public class ChallengeUserRankingBoxUI : UIBase
{
    #region UNITY
    [SerializeField] private PopupFrameUI uiFrame = null;
    [SerializeField] private UnitStringUI stringUIs = null;
    [SerializeField] private UserRankListItemUI[] uiUsers = null;
    [SerializeField] private UILabel label_Title_Point = null;
    [SerializeField] private UILabel label_MyRank = null;
    [SerializeField] private InfoUI uiInfo = null;
    [SerializeField] private UILabel label_Page = null;
    [SerializeField] private Button button_Prev = null;
    [SerializeField] private Button button_Next = null;
    [SerializeField] private UISprite[] sprite_PrevArrow = null;
    [SerializeField] private UISprite[] sprite_NextArrow = null;
    #endregion

    /// <summary>
    /// 1-based current and last page; reset to 1 in Init and replaced on each Apply.
    /// </summary>
    private int curPage;
    private int maxPage;
    public Action<int> onClickLineup;
    public Action<int> onClickPage;

    #region OPEN/CLOSE
    public static ChallengeUserRankingBoxUI Open(ChallengeRankers rankers)
    {
        ChallengeUserRankingBoxUI instance = MainUI.ActiveUI<ChallengeUserRankingBoxUI>(
                UI.ChallengeUserRankingBoxUI, new UIResc(13003), 920, true);
        if (null != instance)
        {
            instance.Init();
            instance.Apply(rankers);
        }
        return instance;
    }
    /// <summary>
    /// Returns null and does nothing when the popup is not open, so data that arrives after closing
    /// is dropped.
    /// </summary>
    public static ChallengeUserRankingBoxUI Refresh(ChallengeRankers rankers)
    {
        ChallengeUserRankingBoxUI instance = MainUI.GetUI<ChallengeUserRankingBoxUI>(UI.ChallengeUserRankingBoxUI);
        if (null != instance)
        {
            instance.Apply(rankers);
        }
        return instance;
    }
    public static void Close()
    {
        ChallengeUserRankingBoxUI instance = MainUI.GetUI<ChallengeUserRankingBoxUI>(UI.ChallengeUserRankingBoxUI);
        if (null != instance)
        {
            instance.OnClickClose();
        }
    }
    #endregion

    #region PROPERTIES
    private Challenge.UserInfo userInfo
    {
        get 
        {
            return Singleton<ChallengeManager>.Inst.userInfo;
        }
    }
    private Challenge.WeeklyContentList weekly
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
        SetFrame();
        SetStaticUIs();

        curPage = 1;
        maxPage = 1;
    }
    public override void Clear()
    {
        base.Clear();
    }
    public override bool Shuts()
    {
        OnClickClose();
        return true;
    }
    #endregion

    #region Private Method - Set
    private void SetStaticUIs()
    {
        // 프레임
        UnitStringUI.Set(stringUIs, 0, 960026);          // 랭킹 보상
        // 필터
        UnitStringUI.Set(stringUIs, 1, 960029);          // 주간
        UnitStringUI.Set(stringUIs, 2, 960030);          // 월간
        // 기록명
        UnitStringUI.Set(stringUIs, 3, 960031);          // 주간 포인트
        UnitStringUI.Set(stringUIs, 4, 960032);
        // 보상
        UnitStringUI.Set(stringUIs, 5, 960033);          // 예상 보상
        UnitStringUI.Set(stringUIs, 6, 960035);          // 보상 없음
    }
    #endregion

    #region Public Metohd - Apply
    public void Apply(ChallengeRankers rankers)
    {
        // 페이지
        curPage = rankers.curPage;
        maxPage = rankers.maxPage;
        // 나~
        SetRank(userInfo.weeklyRank);
        // The player's own reward is looked up by weekly rank, the same way as the list rows.
        SetInfo(userInfo.weeklyRankValue, GetReward(userInfo.weeklyRank));
        // 목록~
        SetList(rankers.users);
        SetPage();
        // 포인트 타이틀
        SetTitlePoint();

        SetButtons();
    }
    private void SetFrame()
    {
        if (null != uiFrame)
        {
            uiFrame.Init();
            uiFrame.SetTitle(960009);       // 새로운 스테이지
        }
    }
    private void SetRank(int rank)
    {
        // A rank of 0 or below shows the no-rank string 960036; otherwise a rank such as 12 is
        // formatted with 960027.
        UIUtil.SetText(label_MyRank, (0 >= rank ? Manage.Utility.GetString(960036) : Manage.Utility.GetStringFormat(960027, Manage.Utility.GetMoneyText(rank))));
    }
    private void SetTitlePoint()
    {
        // The point title comes from the UI setting row of the active weekly content; a missing
        // row leaves the label empty.
        ChallengeUISettingData data = ChallengeUISettingTBL.GetData(weekly.activeContent.attribute.uiSettingTID);
        UIUtil.SetText(label_Title_Point, (null == data ? string.Empty : Manage.Utility.GetStringFormat(960037, data.pointStringTID)));
    }
    private void SetInfo(int point, ItemUnitEx reward)
    {
        if(null != uiInfo)
        {
            uiInfo.Apply(point, reward);
        }
    }
    private void SetList(List<Challenge.RankerInfo> users)
    {
        // Rows beyond users.Count are hidden: with 10 row slots and 4 users, slots 4 to 9 are
        // hidden. Each row gets its slot position i as the first argument.
        for(int i = 0; i < uiUsers.Length; ++i)
        {
            if(users.Count <= i)
            {
                UIUtil.SetActive(uiUsers[i], false);
                continue;
            }

            UIUtil.SetActive(uiUsers[i], true);
            // Assigned with =, so repeated Apply calls replace the handler rather than stacking
            // it.
            uiUsers[i].onClickLineup = OnClickLineup;
            uiUsers[i].Apply(i, users[i].accountID, users[i].emblemTID, users[i].name, Manage.Utility.GetStringFormat(960028, Manage.Utility.GetMoneyText(users[i].point)), users[i].rank, GetReward(users[i].rank));
        }
    }
    private void SetPage()
    {        
        UIUtil.SetText(label_Page, string.Format("{0}/{1}", curPage, maxPage));
    }
    private void SetButtons()
    {
        // Page 1 of 1 disables both buttons; page 2 of 3 enables both.
        bool isPrevLast = (curPage <= 1);
        bool isNextLast = (maxPage <= curPage);

        UIUtil.SetButtonEnabled(button_Prev, !isPrevLast);
        UIUtil.SetButtonEnabled(button_Next, !isNextLast);

        SetButtonImages(sprite_PrevArrow, isPrevLast);
        SetButtonImages(sprite_NextArrow, isNextLast);
    }
    private void SetButtonImages(UISprite[] sprites, bool isLast)
    {
        for(int i = 0; i < sprites.Length; ++i)
        {
            // A disabled arrow is white and an enabled one green.
            ColorUnitUtility.SetColorUnit(sprites[i], (isLast ? ColorUnit.State.WHITE : ColorUnit.State.GREEN));
        }
    }
    /// <summary>
    /// Callers pass a rank, which is used with scheduleID to find the reward row. Only the first
    /// entry of its rewardList is shown, and a missing row gives null, which InfoUI displays as no
    /// reward.
    /// </summary>
    private ItemUnitEx GetReward(int point)
    {
        ChallengeRankData data = ChallengeRankRewardTBL.GetData(weekly.scheduleID, point);
        if(null == data)
        {
            return null;
        }

        ChallengeRankReawrd rankReward = data.rewardList[0];
        return new ItemUnitEx(rankReward.rewardTID, data.rewardList[0].rewardValue);
    }
    #endregion

    #region Public Method - Event
    private void OnClickLineup(int userIndex)
    {
		if(null != onClickLineup)
		{
			onClickLineup(userIndex);
		}
    }
    // 버튼 눌렀을 때 발송할 이벤트
    public void OnClickPrev()
    {
        int requestPageNo = curPage;
        // With curPage 1 the decrement gives 0 and no event is sent; with curPage 3 it requests
        // page 2.
        if (--requestPageNo < 1)
        {
            return;
        }

		if(null != onClickPage)
		{
			onClickPage(requestPageNo);
		}
    }

    public void OnClickNext()
    {
        int requestPageNo = curPage;
        // With page 5 of 5 it stops; with page 2 of 5 it requests page 3.
        if (maxPage < ++requestPageNo)
        {
            return;
        }

		if(null != onClickPage)
		{
			onClickPage(requestPageNo);
		}
    }

    public void OnClickClose()
    {
        SetActive(false);
    }
    #endregion

    #region INTERNAL CLASS
    /// <summary>
    /// Serializable so that Unity can assign its fields inline on the popup in the inspector.
    /// </summary>
    [Serializable]
    public class InfoUI
    {
        public UILabel label_Point = null;
        public GameObject go_Empty = null;
        public UnitItemUI uiReward = null;

        public void Apply(int point, ItemUnitEx reward)
        {
            UIUtil.SetText(label_Point, Manage.Utility.GetStringFormat(960028, Manage.Utility.GetMoneyText(point)));
            SetReward(reward);
        }

        public void SetReward(ItemUnitEx reward)
        {
            // A null reward and an invalid reward both show the empty marker instead of the item.
            if (null == reward)
            {
                UIUtil.SetActive(uiReward, false);
                UIUtil.SetActive(go_Empty, true);
                return;
            }

            if (false == reward.isValid)
            {
                UIUtil.SetActive(uiReward, false);
                UIUtil.SetActive(go_Empty, true);
                return;
            }

            UIUtil.SetActive(uiReward, true);
            UIUtil.SetActive(go_Empty, false);

            // Uses the NAMExCOUNT style, so the name is shown along with the count.
            uiReward.Apply(reward, UnitItemUI.NameType.NAMExCOUNT);
        }
    }
    #endregion
}
