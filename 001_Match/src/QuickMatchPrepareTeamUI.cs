/*
 * A Unity panel that shows one side of a quick match team preparation screen: the chosen team, the
 * user's name and emblem, the starting pitcher, a bookmark menu, and the random and friend
 * matching menus. Match state lives in the QuickMatchManager singleton. The panel itself keeps
 * only its field side and the team it shows. Almost every visibility choice depends on isMyTeam,
 * which compares the manager's own-team side with this panel's side, so SetFieldType should run
 * before SetTeam, ApplyField or RefreshActiveUI. Click handlers play a sound and forward to public
 * Action delegates that the owning screen assigns.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Unit;
using DG.Tweening;
using Manage.Progress;

public class QuickMatchPrepareTeamUI : UIBase {
    // Objects
    [SerializeField] GameObject go_TeamInfo;
    [SerializeField] GameObject go_Menu;
    [SerializeField] GameObject go_Empty;

    // TeamUI
    [SerializeField] UnitTeamUI[] unit_TeamUI;

    // Pitcher UI
    [SerializeField] UnitPlayerUI unit_Pitcher;
    [SerializeField] UnitRecordUI unit_Record;

    // Texts
    [SerializeField] Text text_UserName;
    [SerializeField] Text text_PitcherName;

    [SerializeField] GameObject go_textMY;

    // Buttons
    [SerializeField] GameObject[] button_LineupView;
    [SerializeField] GameObject button_LineupEdit;
    [SerializeField] GameObject button_pitcherChange;

    [SerializeField] Image[] image_UserEmblem;
    [SerializeField] Image image_Change;

    [SerializeField] GameObject go_RandomMenu;
    [SerializeField] GameObject go_FriendMenu;

    [SerializeField] GameObject go_RandomMatching;

    // Favorite
    [SerializeField] Toggle toggle_Bookmark;
    [SerializeField] Button button_TeamInfo;
    [SerializeField] Button[] button_Bookmark;
    [SerializeField] Text[] text_Bookmark;
    [SerializeField] Button[] button_DelBookmark;

    [SerializeField] Button button_Matching;

    [SerializeField] UnitPaginationUI[] paginationUI;
    [SerializeField] Text text_LineupChange;
    [SerializeField] Text text_Ready;

    [SerializeField] Text text_OVR;
    [SerializeField] Text text_Hand;
    [SerializeField] Text text_Record_ERA;
    [SerializeField] Text text_Record_W;
    [SerializeField] Text text_Record_L;
    [SerializeField] Text text_Desc;

    [SerializeField] GameObject[] go_teamMenu;

    public Action onClickChooseTeam;
    public Action onClickChooseSP;
    public Action onClickTeamDetailInfo;
    public Action onClickLineupView;
    public Action onClickLineup;
    public Action onClickPitcher;
    public Action onClickVersusRandom;
    public Action onClickVersusFriend;
    public Action onClickRandomCancel;

    public Action<int /*TID*/> onAddBookmark;
    public Action<int /*TID*/> onDelBookmark;

    public Action<int /*index*/> onClickBookmarkTeam;
    public Action<int /*index*/> onClickDelBookmark;

    /// <summary>
    /// Side this panel draws (set by SetFieldType) and the team TID it shows; a teamTID of 0 or
    /// below is treated as no team by RefreshActiveUI.
    /// </summary>
    FieldType fieldType;
    int teamTID;

    //------------------------------------------------------
    QuickMatchManager quickMatchMgr
    {
        // Each access looks the singleton up again, and the setters below write straight through
        // to it, so every panel sharing the manager sees the same state.
        get { return Singleton<QuickMatchManager>.Inst; }
    }

    QuickMatch.State qmState
    {
        get { return quickMatchMgr.state; }
        set { quickMatchMgr.state = value; }
    }

    QuickMatch.Mode playMode
    {
        get { return quickMatchMgr.PlayMode; }
        set { quickMatchMgr.PlayMode = value; }
    }

    FieldType myTeamField
    {
        get { return quickMatchMgr.MyTeamField; }
        set { quickMatchMgr.MyTeamField = value; }
    }

    int myTeamTID
    {
        get { return quickMatchMgr.MyTeamTID; }
    }


    public bool isMyTeam
    {
        // Example: if the manager's own team is on Home and this panel was given Home, this is
        // true; the Away panel of the same screen then reads false.
        get { return myTeamField == fieldType; }
    }


    public void Init()
    {
        // Resets the panel to a closed menu with no pagination toggle selected; only paginationUI
        // is null-checked here.
        UIUtil.SetActive(go_Menu, false);

        UIUtil.SetText(text_LineupChange, 920012);

        if (paginationUI != null)
        {
            for (int i = 0; i < paginationUI.Length; ++i)
            {
                paginationUI[i].SetToggleSelect(false);
            }
        }
    }


    public void SetFieldType(FieldType type)
    {
        fieldType = type;
    }


    public void SetTeam(int teamTID)
    {
        // The TID is stored before the lookup, so even a TID the manager does not know is kept and
        // later drives RefreshActiveUI and the bookmark toggle.
        this.teamTID = teamTID;

        var team = quickMatchMgr.GetTeam(teamTID);

        if (team != null)
        {
            // Team widgets are refreshed only when both the manager lookup and TeamUnit.Build
            // succeed; otherwise they keep whatever they showed before.
            var unit = TeamUnit.Build(teamTID);

            if (unit != null)
            {
                for (int i = 0; i < unit_TeamUI.Length; ++i) unit_TeamUI[i].Apply(unit);
            }
        }

        // Own team always gets the same description; the opponent's text differs between the
        // random state and the friend states, and any other state falls back to the own-team text.
        switch (quickMatchMgr.state)
        {
        
        case QuickMatch.State.Random:                                                        // 랜덤 일 때 
            UIUtil.SetText(text_Desc, isMyTeam == true ? 920020 : 992015);
            break;

        case QuickMatch.State.Friend:                                                        // 친선전 각 팀수비/공격 선택
        case QuickMatch.State.Friend_Invite:
        case QuickMatch.State.Friend_ChangeLineup:
            UIUtil.SetText(text_Desc, isMyTeam == true ? 920020 : 992016);
            break;
        default:
            UIUtil.SetText(text_Desc, 920020);
            break;
        }
    }

    public void SetUserName(string name)
    {
        UIUtil.SetText(text_UserName, name);
    }


    public void SetUserEmblem(int emblemTID)
    {
        for (int i = 0; i < image_UserEmblem.Length; ++i)
        {
            UIUtil.SetImage(image_UserEmblem[i], Manage.Emblem.Utility.GetUserEmblem(emblemTID), false);
        }
    }


    public void SetPitcher(int cardTID)
    {
        var data = PlayerTBL.GetData(cardTID);

        // An unknown card returns before any widget changes, leaving the previous pitcher on
        // screen.
        if (data == null)
        {
            return;
        }

        unit_Pitcher.Apply(cardTID);

        var newCard = PlayerFactory.BuildNewCard(cardTID);

        if (newCard != null)
        {
            unit_Record.Apply(newCard.realRecord);
        }

        UIUtil.SetText(text_OVR, string.Format(StringTBL.GetString(934010, 0), newCard.overall.ToString()));
        UIUtil.SetText(text_Record_ERA, 934007);
        UIUtil.SetText(text_Record_W, 934008);
        UIUtil.SetText(text_Record_L, 934009);

        // Maps the six pitching styles to their hand labels; a value outside these cases leaves
        // text_Hand unchanged.
        switch (newCard.pitcherHand)
        {
        case PlayerPitcherHand.R_Over:
            UIUtil.SetText(text_Hand, 934011);
            break;
        case PlayerPitcherHand.R_Side:
            UIUtil.SetText(text_Hand, 934012);
            break;
        case PlayerPitcherHand.R_Under:
            UIUtil.SetText(text_Hand, 934013);
            break;
        case PlayerPitcherHand.L_Over:
            UIUtil.SetText(text_Hand, 934014);
            break;
        case PlayerPitcherHand.L_Side:
            UIUtil.SetText(text_Hand, 934015);
            break;
        case PlayerPitcherHand.L_Under:
            UIUtil.SetText(text_Hand, 934016);
            break;
        }
    }


    public void RefreshActiveUI()
    {
        // The ready label belongs only to a human opponent, so it is hidden against the computer
        // and on the own-team panel.
        UIUtil.SetActive(text_Ready, playMode != QuickMatch.Mode.vsCom && isMyTeam == false);

        UIUtil.SetActive(image_Change, isMyTeam || playMode == QuickMatch.Mode.vsCom);

        // Only the Away panel owns the random search overlay and the random and friend menus; a
        // Home panel leaves them untouched.
        if (fieldType == FieldType.Away)
        {
            UIUtil.SetActive(go_RandomMatching, quickMatchMgr.state == QuickMatch.State.Random_Search);

            // Once the Away side has a team, both matching menus close; while empty, the menu
            // matching the current state (Random or Friend) is offered.
            if (0 < teamTID)
            {
                UIUtil.SetActive(go_RandomMenu, false);
                UIUtil.SetActive(go_FriendMenu, false);
            }
            else
            {
                UIUtil.SetActive(go_RandomMenu, quickMatchMgr.state == QuickMatch.State.Random);
                UIUtil.SetActive(go_FriendMenu, quickMatchMgr.state == QuickMatch.State.Friend);
            }
        }

        // Example: in the Random state an opponent panel with teamTID 0 hides both go_TeamInfo and
        // go_Empty, so only the Away matching menus show; against the computer the empty
        // placeholder always shows.
        if (0 < teamTID)
        {
            UIUtil.SetActive(go_TeamInfo, true);
            UIUtil.SetActive(go_Empty, false);
        }
        else
        {
            if (playMode == QuickMatch.Mode.vsCom)
            {
                UIUtil.SetActive(go_Empty, true);
            }
            else
            {
                if (qmState == QuickMatch.State.Random
                    || qmState == QuickMatch.State.Random_Search
                    || qmState == QuickMatch.State.Friend
                    || qmState == QuickMatch.State.Friend_Invite)
                {
                    UIUtil.SetActive(go_Empty, isMyTeam);
                }
                else
                {
                    UIUtil.SetActive(go_Empty, true);
                }
            }
            UIUtil.SetActive(go_TeamInfo, false);
        }

        if (null != button_Matching)
        {
            // Matching is allowed once the user's own team is set, whichever side this panel
            // draws.
            button_Matching.interactable = 0 < myTeamTID;
        }

        // Any open bookmark menu is closed on every refresh.
        UIUtil.SetActive(go_Menu, false);
    }

    public void ApplyField()
    {
        // button_LineupView and go_teamMenu must each have at least two elements. Slot 0 views the
        // opponent's lineup in any mode; slot 1 does so only in a mode other than vsCom.
        UIUtil.SetActive(button_LineupView[0], !isMyTeam);
        UIUtil.SetActive(button_LineupEdit, isMyTeam);
        // Against the computer the pitcher can be changed from either panel; otherwise only from
        // the own-team panel.
        UIUtil.SetActive(button_pitcherChange, playMode != QuickMatch.Mode.vsCom ? isMyTeam : true);
        UIUtil.SetActive(button_LineupView[1], (playMode != QuickMatch.Mode.vsCom) ? !isMyTeam : false);

        UIUtil.SetActive(go_textMY, isMyTeam);

        UIUtil.SetActive(button_TeamInfo, isMyTeam);
        UIUtil.SetActive(toggle_Bookmark, isMyTeam);

        UIUtil.SetActive(go_teamMenu[0], isMyTeam);
        UIUtil.SetActive(go_teamMenu[1], isMyTeam);
    }

    public void ApplyReady()
    {
        bool ready = true;

        // Uses enabled instead of SetActive, so the label still needs its object active from
        // RefreshActiveUI; the own-team panel is never touched.
        if (isMyTeam == false)
            text_Ready.enabled = quickMatchMgr.isOpponentReady == ready;
    }

    public void UpdateBookmarkCheck()
    {
        if (isMyTeam == false)
            return;

        // button_Bookmark must hold at least bookmarkTeamCount elements; the slot holding the
        // user's current team is tinted Custom1 and every other slot Custom0.
        for (int i = 0; i < quickMatchMgr.bookmarkTeamCount; ++i)
        {
            // This local teamTID shadows the field only inside the loop; the check below uses the
            // field, the team this panel shows.
            int teamTID = quickMatchMgr.GetBookmarkTeamTID(i);

            if (teamTID == myTeamTID)
            {
                button_Bookmark[i].GetComponent<ColorSetter>().SetColor(ColorSetter.State.Custom1);
            }
            else
            {
                button_Bookmark[i].GetComponent<ColorSetter>().SetColor(ColorSetter.State.Custom0);
            }
        }

        bool bookmarked = Singleton<QuickMatchManager>.Inst.IsBookmarkID(teamTID);
        // Assigning isOn to a different value raises the Toggle's onValueChanged in Unity, so any
        // listener on it runs as well; the comparison skips assigning an unchanged value.
        if (bookmarked != toggle_Bookmark.isOn)
        {
            toggle_Bookmark.isOn = bookmarked;
        }
    }


    public void ApplyBookmarkList()
    {
        if (isMyTeam == false)
            return;

        for (int i = 0; i < quickMatchMgr.bookmarkTeamCount; ++i)
        {
            var teamTID = quickMatchMgr.GetBookmarkTeamTID(i);
            // A TID of 0 marks an empty bookmark slot: it shows a dash and hides its delete
            // button.
            if (teamTID == 0)
            {
                UIUtil.SetText(text_Bookmark[i], "-");
                UIUtil.SetActive(button_DelBookmark[i], false);
            }
            else
            {
                UIUtil.SetText(text_Bookmark[i], Manage.Utility.GetTeamNameFromTeamTID(teamTID, false, false));
                UIUtil.SetActive(button_DelBookmark[i], true);
            }
        }
    }

    public void OnClickChooseTeam()
    {
        AppSound.PlayUISound(UIEffectSound.Ok, true, 0f, 0f);

        if (null != onClickChooseTeam)
            onClickChooseTeam();
    }

    public void OnClickChooseSP()
    {
        // While random matching or friend play is being set up, the starting pitcher cannot be
        // chosen; a message box is shown instead, without the click sound or the callback.
        if (quickMatchMgr.state == QuickMatch.State.Random
            || quickMatchMgr.state == QuickMatch.State.Random_Search
            || quickMatchMgr.state == QuickMatch.State.Friend_Invite
            || quickMatchMgr.state == QuickMatch.State.Friend)
        {
            MessageBoxUI.Open(MsgType.Ok, null,
                Manage.Utility.GetString(920175),
                Manage.Utility.GetString(900085),
                null, null, null, 0f);
        }
        else
        {
            AppSound.PlayUISound(UIEffectSound.Ok, true, 0f, 0f);

            if (null != onClickChooseSP)
                onClickChooseSP();
        }
    }

    public void OnClickOpenMenu()
    {
        AppSound.PlayUISound(UIEffectSound.Ok, true, 0f, 0f);

        // The own team opens the bookmark menu and fills its list first; the opponent's panel
        // jumps straight to the team detail callback.
        if (isMyTeam)
        {
            UIUtil.SetActive(go_Menu, true);
            ApplyBookmarkList();
        }
        else
            OnClickTeamDetailInfo();
    }

    public void OnClickCloseMenu()
    {
        AppSound.PlayUISound(UIEffectSound.Ok, true, 0f, 0f);

        UIUtil.SetActive(go_Menu, false);
    }

    public void OnClickFormation()
    {
        AppSound.PlayUISound(UIEffectSound.Ok, true, 0f, 0f);

        if (null != onClickLineupView)
            onClickLineupView();
    }

    public void OnClickLineup()
    {
        AppSound.PlayUISound(UIEffectSound.Ok, true, 0f, 0f);

        if (null != onClickLineup)
            onClickLineup();
    }

    public void OnClickPitcher()
    {
        // Same four blocked states as OnClickChooseSP, reporting through the same message box.
        if (quickMatchMgr.state == QuickMatch.State.Random
            || quickMatchMgr.state == QuickMatch.State.Random_Search
            || quickMatchMgr.state == QuickMatch.State.Friend_Invite
            || quickMatchMgr.state == QuickMatch.State.Friend)
        {
            MessageBoxUI.Open(MsgType.Ok, null,
                Manage.Utility.GetString(920175),
                Manage.Utility.GetString(900085),
                null, null, null, 0f);
        }
        else
        {
            AppSound.PlayUISound(UIEffectSound.Ok, true, 0f, 0f);

            if (null != onClickPitcher)
                onClickPitcher();
        }
    }

    public void OnClickTeamDetailInfo()
    {
        AppSound.PlayUISound(UIEffectSound.Ok, true, 0f, 0f);

        if (null != onClickTeamDetailInfo)
            onClickTeamDetailInfo();
    }

    public void OnToggleBookmark(bool isOn)
    {
        // Adds or removes the team this panel shows, not the manager's own-team TID.
        if (isOn)
        {
            if (null != onAddBookmark)
                onAddBookmark(teamTID);
        }
        else
        {
            if (null != onDelBookmark)
                onDelBookmark(teamTID);
        }
    }

    public void OnClickBookmarkTeam(int index)
    {
        AppSound.PlayUISound(UIEffectSound.Ok, true, 0f, 0f);

        // Empty slots (TID below 1) only play the sound; a filled slot closes the menu before the
        // callback runs.
        if (quickMatchMgr.GetBookmarkTeamTID(index) < 1)
            return;

        OnClickCloseMenu();

        if (null != onClickBookmarkTeam)
            onClickBookmarkTeam(index);
    }

    public void OnClickDelBookmark(int index)
    {

        AppSound.PlayUISound(UIEffectSound.Ok, true, 0f, 0f);

        // Passes the slot index rather than a TID, and leaves the menu open.
        if (null != onClickDelBookmark)
            onClickDelBookmark(index);
    }

    public void OnClickVersusRandom()
    {
        AppSound.PlayUISound(UIEffectSound.Ok, true, 0f, 0f);

        // The search overlay replaces the random menu before the callback runs;
        // OnClickCancel_RandomMatching restores both in reverse.
        UIUtil.SetActive(go_RandomMatching, true);
        UIUtil.SetActive(go_RandomMenu, false);

        if (null != onClickVersusRandom)
            onClickVersusRandom();
    }

    public void OnClickVersusFriend()
    {
        AppSound.PlayUISound(UIEffectSound.Ok, true, 0f, 0f);

        if (null != onClickVersusFriend)
            onClickVersusFriend();
    }

    public void OnClickCancel_RandomMatching()
    {
        AppSound.PlayUISound(UIEffectSound.Ok, true, 0f, 0f);

        // Restores the random menu and hides the search overlay, then lets the owner cancel the
        // search.
        UIUtil.SetActive(go_RandomMatching, false);
        UIUtil.SetActive(go_RandomMenu, true);

        if (null != onClickRandomCancel)
            onClickRandomCancel();
    }
}
