/*
 * Pages through the custom championship's players: the member list while the room is in Wait
 * state, and the current round's matches otherwise. Apply resets to page 1 and calls Refresh,
 * which redraws the visible group and then the page controls. The page buttons clamp the new page
 * between 1 and the active group's page count. Each group fills a fixed array of item views
 * starting at index (page - 1) times the array length. Every item gets the same callback, which
 * forwards a player's account ID and division to onUserDetail.
 */
using System;

using UnityEngine;
using UnityEngine.UI;

using Lorrotix.UI;
using Unit;
using Manage;
using Championship;

public class ChampionshipCustomUserUI : UIBase
{
    public  Action<int, int>        onUserDetail    { get; set; }

    // UnityEditor
    [SerializeField]
    private UnitStringUI                unit_Strings    = null;

    [SerializeField]
    private WaitStateGroup              ui_WaitStartGroup   = null;
    [SerializeField]
    private TournamentGroup             ui_TournamentGroup  = null;

    [SerializeField]
    private UILabel     text_Page       = null;
    [SerializeField]
    private UIButton    button_PrevPage = null;
    [SerializeField]
    private UIButton    button_NextPage = null;

    /// <summary>
    /// 1-based page index; only Apply resets it, Refresh keeps it.
    /// </summary>
    private int                         curPageNo   = 1;

    #region Properties
    private EventModeManager eventModeMgr
    {
        get { return Singleton<EventModeManager>.Inst; }
    }

    private ChampionshipManager champMgr
    {
        get { return Singleton<ChampionshipManager>.Inst; }
    }
    #endregion

    #region Override UIBase
    public override void Init()
    {
        base.Init();

        InitString();
    }
    #endregion


    // public - [Apply]

    public void Apply()
    {
        ResetData();
        Refresh();
    }

    public void Refresh()
    {
        RefreshList();
        RefreshPageNo();
    }

    private void InitString()
    {
        UnitStringUI.Set(unit_Strings, 0, 950029);
    }

    private void ResetData()
    {
        curPageNo   = 1;
    }

    private void RefreshList()
    {
        // The room state is read here and again in GetMaxPageNo, so the list and the page count
        // follow the same current state.
        bool    bWaitState  = (champMgr.customMode.roomInfo.champState == Championship.ChampState.Wait);

        UIUtil.SetActive(ui_WaitStartGroup.gameObject, bWaitState);
        UIUtil.SetActive(ui_TournamentGroup.gameObject, !bWaitState);

        if (bWaitState == true)
        {
            if (ui_WaitStartGroup != null)
            {
                ui_WaitStartGroup.Refresh(curPageNo, OnUserDetailView);
            }
        }
        else
        {
            if (ui_TournamentGroup != null)
            {
                ui_TournamentGroup.Refresh(curPageNo, OnUserDetailView);
            }
        }
    }

    private void RefreshPageNo()
    {
        int maxPageNo = GetMaxPageNo();

        // Prev is enabled above page 1 and Next below the last page, e.g. page 2 of 3 enables
        // both.
        UIUtil.SetButtonEnabled(button_PrevPage, (1 < curPageNo));
        UIUtil.SetButtonEnabled(button_NextPage, (curPageNo < maxPageNo));

        // Shown as current/total, e.g. "2/3".
        UIUtil.SetText(text_Page, "{0}/{1}", curPageNo, maxPageNo);
    }

    private int GetPageNo(int addPageNo)
    {
        // Clamping keeps a click at either end on the same page, e.g. Next on page 3 of 3 stays on
        // 3.
        return Mathf.Clamp((curPageNo + addPageNo), 1, GetMaxPageNo());
    }

    private int GetMaxPageNo()
    {
        if (champMgr.customMode.roomInfo.champState == Championship.ChampState.Wait)
        {
            // A group that is not assigned counts as a single page.
            return ((ui_WaitStartGroup == null) ? 1 : ui_WaitStartGroup.maxPageNo);
        }
        else
        {
            return ((ui_TournamentGroup == null) ? 1 : ui_TournamentGroup.maxPageNo);
        }
    }
    #region Events

    private void OnChangePage(int pageNo)
    {
        // Redraws the list before the page controls, in the same order as Refresh.
        this.curPageNo  = pageNo;
        RefreshList();
        RefreshPageNo();
    }

    private void OnUserDetailView(int accountID, int accountDivision)
    {
        // Nothing is forwarded when no onUserDetail listener is set.
        if (onUserDetail != null)
        {
            onUserDetail(accountID, accountDivision);
        }
    }

    public void OnClickNextPage()
    {
        OnChangePage(GetPageNo(1));
    }

    public void OnClickPrevPage()
    {
        OnChangePage(GetPageNo(-1));
    }
    #endregion

    /// <summary>
    /// Editor-serialized group that shows the room's member list in pages of ui_Members.Length
    /// slots.
    /// </summary>
    [Serializable]
    public class WaitStateGroup
    {
        // UnityEditor
        public GameObject                               gameObject        = null;
        public ChampionshipCustomMemberItemUI[]         ui_Members        = null;

        #region Properties
        private ChampionshipManager champMgr
        {
            get
            {
                return Singleton<ChampionshipManager>.Inst;
            }
        }

        public Championship.UserList userList
        {
            get
            {
                return champMgr.customMode.memberList;
            }
        }

        public int maxPageNo
        {
            get { return GetMaxPage(); }
        }
        #endregion

        public void Refresh(int curPageNo, Action<int, int>   onDetailCallback)
        {
            int     listMax     = ui_Members.Length;
            // Page 2 with 8 slots starts at index 8 and asks userList for indices 8 to 15.
            int     userIndex   = ((curPageNo - 1) * listMax);

            for (int i = 0; i < listMax; ++i)
            {
                Championship.User user  = userList.Get((userIndex + i));
                // The manager flag is evaluated only for a non-null user, since IsManager needs
                // its accountID.
                ui_Members[i].Apply(user, (user != null) && (champMgr.customMode.roomInfo.IsManager(user.accountID) == true));
                // The callback is assigned again on every refresh, not once at setup.
                ui_Members[i].onDetailUser  = onDetailCallback;
            }
        }

        private int GetMaxPage()
        {
            float cur   = userList.Count;
            float max   = (float)ui_Members.Length;
            // The page count is the member count divided by the slot count, rounded up, e.g. 10
            // members in 8 slots give 2. An empty list still reports 1 page.
            return ((0f < cur) ? Mathf.CeilToInt(cur / max) : 1);
        }
    }

    [Serializable]
    public class TournamentGroup
    {
        // UnityEditor
        public GameObject                               gameObject      = null;
        public ChampionshipCustomRoundItemUI[]          ui_Members      = null;

        #region Properties
        private ChampionshipManager champMgr
        {
            get
            {
                return Singleton<ChampionshipManager>.Inst;
            }
        }

        public int maxPageNo
        {
            get { return GetMaxPage(); }
        }
        #endregion

        public void Refresh(int curPageNo, Action<int, int> onDetailCallback)
        {
            int     listMax     = ui_Members.Length;
            int     matchIndex  = ((curPageNo - 1) * listMax);

            // On every refresh the current round is found from curRoundNo and SortByUserMatch is
            // called before its matches are read by index.
            Round round = champMgr.customMode.schedule.Find(champMgr.customMode.curRoundNo);
            round.SortByUserMatch();
            for (int i = 0; i < listMax; ++i)
            {
                RoundMatch roundMatch = round.Get(matchIndex + i);

                // An item given a null match hides itself inside
                // ChampionshipCustomRoundItemUI.Apply.
                ui_Members[i].Apply(roundMatch);
                ui_Members[i].onDetailUser = onDetailCallback;
            }
        }

        /// <summary>
        /// Uses the same rounding as the wait group but counts the matches in the current round,
        /// e.g. 5 matches in 4 slots give 2 pages.
        /// </summary>
        private int GetMaxPage()
        {
            Round round = champMgr.customMode.schedule.Find(champMgr.customMode.curRoundNo);
            
            float   cur = round.Count;
            float   max = (float)ui_Members.Length;
            return ((0f < cur) ? Mathf.CeilToInt(cur / max) : 1);
        }
    }
}
