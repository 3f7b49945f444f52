/*
 * Runs the quick match preparation screen: it wires two team panels, away and home, to its own
 * click handlers, checks each click against play mode, the side the player owns, the ready flags
 * and the match state, and then passes it on to public Action callbacks that an outside owner
 * assigns. All match state lives on the QuickMatchManager singleton and is read and written
 * through the private properties, so changes made here are seen by the rest of the game. The class
 * itself keeps only the seconds left on the current countdown and a flag that marks a team-choice
 * trip. Update reads qmState every frame to run the search countdown, the wait countdown and the
 * pre-start countdown; each one ends by returning the state, by firing onDestroyMatch, or by
 * firing onClickPlay. Init must run first because it hooks the panel callbacks and the strings;
 * ApplyMode or Refresh then redraws teams, stat graphs, settings and ready state.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Overrides the UIBase lifecycle so that closing or hiding the screen in the middle of matchmaking
/// rolls the shared match state back to a resting state.
/// </summary>
public class QuickMatchPrepareUI : UIBase
{
    #region UI
    /// <summary>
    /// Numbered text slots filled by Unit.UnitStringUI.Set with a slot number and either a string
    /// table id or a literal string; slots 33, 34 and 38 to 40 are rewritten at runtime after
    /// SetStrings.
    /// </summary>
    [SerializeField] public Unit.UnitStringUI stringUIs;
    /// <summary>
    /// Which of the two panels belongs to the player is not fixed; myTeamUI and opTeamUI pick one
    /// by field type.
    /// </summary>
    [SerializeField] public QuickMatchPrepareTeamUI awayTeamUI;
    [SerializeField] public QuickMatchPrepareTeamUI homeTeamUI;
    /// <summary>
    /// Shown only when both my team id and the opponent team id are positive, with go_EmptyInfo
    /// shown in every other case (see UpdateMatchInfoState).
    /// </summary>
    [SerializeField] public GameObject go_MatchInfo;
    [SerializeField] public GameObject go_EmptyInfo;
    /// <summary>
    /// Search countdown text, written each frame by Update while qmState is Random_Search.
    /// </summary>
    [SerializeField] public Text text_Timer;
    /// <summary>
    /// Team and stadium block; hidden while the wait panel is up and whenever qmState is Random.
    /// </summary>
    [SerializeField] public Unit.UnitTeamUI unit_Team;

    [Header("플레이 타이머")]
    [SerializeField] public GameObject go_PlayTimer;
    /// <summary>
    /// Pre-start countdown text, written by Update in the two MatchStart states and seeded by
    /// ApplyReady.
    /// </summary>
    [SerializeField] public Text text_PlayTimer;

    [Header("기다리는 타이머")]
    [SerializeField] public GameObject go_WaitTimer;
    /// <summary>
    /// Wait countdown text, written during Random_ChangeLineup, when a countdown runs out, and by
    /// OnMatchingRandom.
    /// </summary>
    [SerializeField] public Text text_WaitTimer;

    [Header("기다릴때 나오는 로딩 아이콘, 상대를 기다리는 중")]
    [SerializeField] public GameObject go_WaitTimer_Count;
    [SerializeField] public GameObject go_WaitTimer_Count_textGroup;


    [Header("팀 스탯 그래프")]
    [SerializeField] public BarGraph[] graph_TeamStat_A = null;
    [SerializeField] public BarGraph[] graph_TeamStat_H = null;
    [SerializeField] public Button button_Play;
    [SerializeField] public Button button_Option;
    [SerializeField] public SelectButtonFrameUI button_ChangeField;
    /// <summary>
    /// Shown only while the weather slot displays "-", meaning the teams are not both set yet.
    /// </summary>
    [SerializeField] public Text text_statiumTitle;
    #endregion
    /// <summary>
    /// Seconds left on whichever countdown the current qmState uses. It is loaded from table values
    /// in OnMatchingRandom, ApplyReady and OnClickVersusRandom, decreased by Update, and set to
    /// zero by ApplyMode and the random-match cancel.
    /// </summary>
    private float remainTime;
    /// <summary>
    /// Set by the team-choice clicks so that hiding this screen to open the team picker does not
    /// roll back the match state in SetActive; cleared each time the screen is shown.
    /// </summary>
    private bool chooseTeam = false;

    /// <summary>
    /// Assigned by the screen's owner. Every call site uses the null-conditional invoke, so any
    /// callback left unassigned is simply skipped.
    /// </summary>
    public System.Action onClickOption;
    public System.Action onClickRecord;
    public System.Action onClickUniform;
    public System.Action onClickPlay;
    public System.Action onClickChooseTeam_A;
    public System.Action onClickChooseTeam_H;
    public System.Action onClickChooseSP_A;
    public System.Action onClickChooseSP_H;
    public System.Action onClickTeamDetailInfo_A;
    public System.Action onClickTeamDetailInfo_H;
    public System.Action onClickLineupView_A;
    public System.Action onClickLineupView_H;
    public System.Action onClickLineup_A;
    public System.Action onClickLineup_H;
    public System.Action onClickVersusRandom;
    public System.Action onClickVersusFriend;
    public System.Action onClickRandomCancel;
    public System.Action<int> onAddBookmark;
    public System.Action<int> onDelBookmark;
    /// <summary>
    /// Raised after a bookmarked team has been applied as my team.
    /// </summary>
    public System.Action onChangeTeam;
    public System.Action onClickChangedField;
    public System.Action onClickChangedFieldSetting;
    public System.Action onDestroyMatch; // 매치 결과로 넘어갈때 필요없는 정보는 미리 지움

    #region Properties
    /// <summary>
    /// Each property reads the singleton on every access, and the setters write straight into the
    /// shared manager.
    /// </summary>
    private QuickMatchManager quickMatchMgr { get { return Singleton<QuickMatchManager>.Inst; } }
    private Match.DataManager matchDataMgr { get { return quickMatchMgr.matchDataMgr; } }
    private FieldType myTeamField { get { return quickMatchMgr.MyTeamField; } set { quickMatchMgr.MyTeamField = value; } }
    private FieldType opponentTeamField { get { return quickMatchMgr.OpponentTeamField; } }
    private int myTeamTID { get { return quickMatchMgr.MyTeamTID; } }
    private int opponentTeamTID { get { return quickMatchMgr.OpponentTeamTID; } }
    private int awayTeamTID { get { return quickMatchMgr.AwayTeamTID; } }
    private int homeTeamTID { get { return quickMatchMgr.HomeTeamTID; } }
    private QuickMatch.Mode playMode { get { return quickMatchMgr.PlayMode; } set { quickMatchMgr.PlayMode = value; } }
    private QuickMatch.State qmState { get { return quickMatchMgr.state; } set { quickMatchMgr.state = value; } }
    /// <summary>
    /// Away selects awayTeamUI and any other field value selects homeTeamUI; for example,
    /// myTeamField Home gives homeTeamUI.
    /// </summary>
    private QuickMatchPrepareTeamUI myTeamUI { get { return myTeamField == FieldType.Away ? awayTeamUI : homeTeamUI; } }
    private QuickMatchPrepareTeamUI opTeamUI { get { return opponentTeamField == FieldType.Away ? awayTeamUI : homeTeamUI; } }
    #endregion

    #region Init & Clear
    /// <summary>
    /// Both panels are hooked before SetStrings runs. button_ChangeField is optional and is
    /// initialised only when it is assigned.
    /// </summary>
    public override void Init()
    {
        base.Init();
        InitAwayTeamUI();
        InitHomeTeamUI();
        SetStrings();

        if (null != button_ChangeField)
        {
            button_ChangeField.Init();
        }
    }

    /// <summary>
    /// Random_ChangeLineup is torn down through onDestroyMatch, while Random_Search goes through
    /// OnClickCancel_RandomMatching, which also fires onClickRandomCancel. Every other state is
    /// left as it is; unlike SetActive, Friend_ChangeLineup is not rolled back here.
    /// </summary>
    public override void Clear()
    {
        base.Clear();

        // 상대와 매칭도중 패킷대기를 하는 도중 화면을 나갈경우, 검색을 취소한다.

        if (qmState == QuickMatch.State.Random_ChangeLineup)
        {
            qmState = QuickMatch.State.Random;

            onDestroyMatch ? .Invoke();
        }
        else if (qmState == QuickMatch.State.Random_Search)
        {
            qmState = QuickMatch.State.Random;

            OnClickCancel_RandomMatching();
        }
    }

    /// <summary>
    /// Returns true, refusing to close, while MainTopUI blocks scene changes; Update sets that
    /// block during the pre-start countdown. Otherwise it closes through the base class and returns
    /// false.
    /// </summary>
    public override bool Shuts()
    {
        if (MainTopUI.instance.IsBlockSceneChange())
            return true;

        base.Shuts();

        return false;
    }
    #endregion

    /// <summary>
    /// Showing the screen clears chooseTeam. Hiding it rolls back only when no team-choice trip is
    /// in progress: both ChangeLineup states fall back to their base state and fire onDestroyMatch,
    /// and a running search is cancelled.
    /// </summary>
    public override void SetActive(bool value)
    {
        base.SetActive(value);

        if (value)
        {
            chooseTeam = false;
        }
        else
        {
            // 팀 변경 상태가 아니면
            if(chooseTeam == false)
            {
                // 상대와 매칭도중 다른 화면으로 이동시, 이전단계로 되돌린다.
                switch (qmState)
                {
                    case QuickMatch.State.Random_ChangeLineup:
                        qmState = QuickMatch.State.Random;

                        onDestroyMatch ? .Invoke();
                        break;

                    case QuickMatch.State.Random_Search:
                        qmState = QuickMatch.State.Random;

                        OnClickCancel_RandomMatching();
                        break;

                    case QuickMatch.State.Friend_ChangeLineup:
                        qmState = QuickMatch.State.Friend;

                        onDestroyMatch ? .Invoke();
                        break;
                }
            }
        }
    }

    #region Init Method
    /// <summary>
    /// Only the away panel gets the random, friend and cancel matching hooks. The pitcher click
    /// runs the same handler as starting-pitcher selection, and both panels share the bookmark
    /// handlers.
    /// </summary>
    void InitAwayTeamUI()
    {
        awayTeamUI.Init();
        awayTeamUI.SetFieldType(FieldType.Away);
        awayTeamUI.onClickChooseTeam = OnClickChooseTeam_A;
        awayTeamUI.onClickChooseSP = OnClickChooseSP_A;
        awayTeamUI.onClickTeamDetailInfo = OnClickTeamDetailInfo_A;
        awayTeamUI.onClickLineupView = OnClickFormation_A;
        awayTeamUI.onClickLineup = OnClickLineup_A;
        awayTeamUI.onClickPitcher = OnClickChooseSP_A;
        awayTeamUI.onClickVersusRandom = OnClickVersusRandom;
        awayTeamUI.onClickVersusFriend = OnClickVersusFriend;
        awayTeamUI.onClickRandomCancel = OnClickCancel_RandomMatching;
        awayTeamUI.onAddBookmark = OnAddBookmark;
        awayTeamUI.onDelBookmark = OnDelBookmark;
        awayTeamUI.onClickBookmarkTeam = OnClickBookmarkTeam;
        awayTeamUI.onClickDelBookmark = OnClickDelBookmark;
    }

    void InitHomeTeamUI()
    {
        homeTeamUI.Init();
        homeTeamUI.SetFieldType(FieldType.Home);
        homeTeamUI.onClickChooseTeam = OnClickChooseTeam_H;
        homeTeamUI.onClickChooseSP = OnClickChooseSP_H;
        homeTeamUI.onClickTeamDetailInfo = OnClickTeamDetailInfo_H;
        homeTeamUI.onClickLineupView = OnClickFormation_H;
        homeTeamUI.onClickLineup = OnClickLineup_H;
        homeTeamUI.onClickPitcher = OnClickChooseSP_H;
        homeTeamUI.onAddBookmark = OnAddBookmark;
        homeTeamUI.onDelBookmark = OnDelBookmark;
        homeTeamUI.onClickBookmarkTeam = OnClickBookmarkTeam;
        homeTeamUI.onClickDelBookmark = OnClickDelBookmark;
    }

    /// <summary>
    /// Binds text slots to string table ids; several slots share one id. Slots 33 and 34 set here
    /// are later replaced by ApplyGuideAndEnableOption, ApplyMode and ApplyReady.
    /// </summary>
    void SetStrings()
    {
        Unit.UnitStringUI.Set(stringUIs, 1, 920153);
        Unit.UnitStringUI.Set(stringUIs, 2, 920153);
        Unit.UnitStringUI.Set(stringUIs, 3, 920153);
        Unit.UnitStringUI.Set(stringUIs, 4, 920153);
        Unit.UnitStringUI.Set(stringUIs, 5, 920151);
        Unit.UnitStringUI.Set(stringUIs, 7, 920151);
        Unit.UnitStringUI.Set(stringUIs, 9, 920028);
        Unit.UnitStringUI.Set(stringUIs, 10, 920028);
        Unit.UnitStringUI.Set(stringUIs, 11, 920029);
        Unit.UnitStringUI.Set(stringUIs, 12, 920029);
        Unit.UnitStringUI.Set(stringUIs, 13, 920030);
        Unit.UnitStringUI.Set(stringUIs, 14, 920030);
        Unit.UnitStringUI.Set(stringUIs, 15, 920004);
        Unit.UnitStringUI.Set(stringUIs, 16, 920004);
        Unit.UnitStringUI.Set(stringUIs, 17, 920020);
        Unit.UnitStringUI.Set(stringUIs, 18, 920020);
        Unit.UnitStringUI.Set(stringUIs, 19, 920043);
        Unit.UnitStringUI.Set(stringUIs, 20, 920044);
        Unit.UnitStringUI.Set(stringUIs, 21, 920097);
        Unit.UnitStringUI.Set(stringUIs, 22, 920046);
        Unit.UnitStringUI.Set(stringUIs, 23, 920045);
        Unit.UnitStringUI.Set(stringUIs, 24, 920047);
        Unit.UnitStringUI.Set(stringUIs, 25, 920048);
        Unit.UnitStringUI.Set(stringUIs, 26, 920015);
        Unit.UnitStringUI.Set(stringUIs, 27, 920018);
        Unit.UnitStringUI.Set(stringUIs, 28, 920024);
        Unit.UnitStringUI.Set(stringUIs, 29, 920025);
        Unit.UnitStringUI.Set(stringUIs, 30, 920026);
        Unit.UnitStringUI.Set(stringUIs, 31, 920027);
        Unit.UnitStringUI.Set(stringUIs, 32, 920016);
        Unit.UnitStringUI.Set(stringUIs, 33, 920017);
        Unit.UnitStringUI.Set(stringUIs, 34, 920018);
        Unit.UnitStringUI.Set(stringUIs, 35, 920021);
        Unit.UnitStringUI.Set(stringUIs, 36, 920056);
        Unit.UnitStringUI.Set(stringUIs, 37, 920023);
        Unit.UnitStringUI.Set(stringUIs, 41, 920066);
        Unit.UnitStringUI.Set(stringUIs, 42, 991076); //날씨 설정
        Unit.UnitStringUI.Set(stringUIs, 43, 991077); //시간 설정
        Unit.UnitStringUI.Set(stringUIs, 44, 991097); //연승 설정
        Unit.UnitStringUI.Set(stringUIs, 45, 991093); //날씨 경기영향
        Unit.UnitStringUI.Set(stringUIs, 46, 991094); //시간압박 경기영향
        Unit.UnitStringUI.Set(stringUIs, 47, 991095); //연승 경기영향
        Unit.UnitStringUI.Set(stringUIs, 49, 991098); // 선택된 구장명, 날씨 조건 출력
        Unit.UnitStringUI.Set(stringUIs, 50, 991099); // 구장 설정 정보에 없음
    }
    #endregion

    /// <summary>
    /// Visibility and interactability are set separately, so the button can be visible but
    /// disabled.
    /// </summary>
    public void ActiveOptionButton(bool active, bool activeInteraction)
    {
        button_Option.gameObject.SetActive(active);
        button_Option.interactable = activeInteraction;
    }

    #region Set UI
    /// <summary>
    /// While the wait panel is active the option button is hidden. In Friend_ChangeLineup only the
    /// home side may use it; in other states it is usable only when both team ids are nonzero.
    /// </summary>
    public void ActiveWaitTimer(bool active, bool activeTimer)
    {
        if(qmState == QuickMatch.State.Friend_ChangeLineup)
        {
            ActiveOptionButton(!active, quickMatchMgr.MyTeamField == FieldType.Home);
        }
        else
        {
            // 상대방으로부터 받아온 양팀 라인업정보가 있는지 체크후 버튼 활성화
            ActiveOptionButton(!active, (quickMatchMgr.MyTeamTID != 0 && quickMatchMgr.OpponentTeamTID != 0));
        }
        
        // The team block and the wait panel are always shown in opposite states.
        UIUtil.SetActive(unit_Team, !active);
        UIUtil.SetActive(go_WaitTimer, active);
        UIUtil.SetActive(go_WaitTimer_Count_textGroup, !activeTimer);
        UIUtil.SetActive(go_WaitTimer_Count, activeTimer);
    }

    public void ActivePlayTimer(bool active)
    {
        UIUtil.SetActive(go_PlayTimer, active);
    }

    /// <summary>
    /// Drives every countdown from qmState each frame; states without a case here do nothing.
    /// Displayed values round up, so 2.3 seconds left shows "3".
    /// </summary>
    public void Update()
    {
        switch (qmState)
        {
            case QuickMatch.State.Random_Search:
                // Search countdown: when it reaches zero it shows "0", returns the state to Random
                // and refreshes the opponent panel so the search controls reappear.
                if (0 < remainTime)
                {
                    remainTime -= Time.deltaTime;
                    UIUtil.SetText(text_Timer, Mathf.CeilToInt(remainTime).ToString());
                }
                else
                {
                    UIUtil.SetText(text_Timer, 0.ToString());
                    qmState = QuickMatch.State.Random;
                    opTeamUI.RefreshActiveUI();
                }
                break;

            // These three states share one countdown. While time remains, the two MatchStart
            // states show the pre-start timer and block scene changes, and Random_ChangeLineup
            // shows the wait timer with the option button disabled.
            case QuickMatch.State.Random_ChangeLineup:
            case QuickMatch.State.Random_MatchStart:
            case QuickMatch.State.Friend_MatchStart:
                if (0 < remainTime && qmState != QuickMatch.State.Friend)
                {
                    remainTime -= Time.deltaTime;

                    // 랜덤 라인업 변경이 끝나고 시작 카운트
                    if (qmState == QuickMatch.State.Friend_MatchStart || qmState == QuickMatch.State.Random_MatchStart)
                    {
                        ActivePlayTimer(true);
                        ActiveWaitTimer(false, false);
                        if (MainTopUI.instance != null)
                            MainTopUI.instance.BlockSceneChange(true);

                        UIUtil.SetText(text_PlayTimer, Mathf.CeilToInt(remainTime).ToString());
                    }
                    else
                    {
                        ActivePlayTimer(false);
                        ActiveWaitTimer(false, true);
                        ActiveOptionButton(false, false);

                        UIUtil.SetText(text_WaitTimer, Mathf.CeilToInt(remainTime).ToString());
                    }
                }
                else
                {
                    // Time is up: remainTime is clamped to zero so the text reads "0" before the
                    // outcome is decided from the two ready flags.
                    remainTime = 0;
                    ActivePlayTimer(false);
                    ActiveWaitTimer(false, true);
                    ActiveOptionButton(false, false);

                    UIUtil.SetText(text_WaitTimer, Mathf.CeilToInt(remainTime).ToString());

                    // 시간이 끝났으면 매칭 취소
                    if (quickMatchMgr.isMyReady == false || quickMatchMgr.isOpponentReady == false)
                    {
                        if (qmState != QuickMatch.State.Friend_ChangeLineup)
                        {
                            // Friend_MatchStart falls back to Friend; Random_MatchStart and
                            // Random_ChangeLineup fall back to Random.
                            qmState = qmState == QuickMatch.State.Friend_MatchStart ? QuickMatch.State.Friend : QuickMatch.State.Random;

							onDestroyMatch ? .Invoke();
                        }
                    }
                    else
                    {
                        // Both sides are ready, so the match is started and the scene-change block
                        // set during the countdown is lifted.
                        if (qmState == QuickMatch.State.Random_MatchStart || qmState == QuickMatch.State.Friend_MatchStart)
                        {
							onClickPlay ? .Invoke();

                            if (MainTopUI.instance != null)
                                MainTopUI.instance.BlockSceneChange(false);
                        }
                    }
                }
                break;
        }
    }

    /// <summary>
    /// Does nothing when the side is unchanged. Otherwise it writes the new side to the manager
    /// first, so the redraws that follow (field, both teams, bookmarks) read the new side.
    /// </summary>
    void SetMyField(FieldType type)
    {
        if (myTeamField == type)
            return;

        myTeamField = type;
        ApplyField();
        ApplyMyTeam();
        ApplyOpponentTeam();
        ApplyBookmarkList();
    }

    /// <summary>
    /// The change-field button appears only against the computer. The play timer is hidden when
    /// there is no opponent team (id below 1) or when playing the computer. The setting icon is
    /// recomputed last.
    /// </summary>
    public void RefreshActiveUI()
    {
        awayTeamUI.RefreshActiveUI();
        homeTeamUI.RefreshActiveUI();
        UIUtil.SetActive(button_ChangeField, playMode == QuickMatch.Mode.vsCom);

        if ((opponentTeamTID < 1 || playMode == QuickMatch.Mode.vsCom) == true)
            ActivePlayTimer(false);

        UIUtil.SetActive(unit_Team, qmState != QuickMatch.State.Random);

        ApplySettingIcon();
    }

    /// <summary>
    /// Full redraw of every section; ApplyInfoUI runs last so its timer visibility is the one that
    /// takes effect.
    /// </summary>
    public void Refresh()
    {
        ApplyField();
        ApplyMyTeam();
        ApplyOpponentTeam();
        ApplySetting();
        ApplyReady();
        ApplyBookmarkList();
        ApplyInfoUI();
    }

    /// <summary>
    /// The rules apply in order: Random hides the button, a missing team id on either side disables
    /// it, and Friend_ChangeLineup on the home side forces it enabled. For example,
    /// Friend_ChangeLineup as home with no opponent yet ends up enabled. A disabled button gets
    /// slot 33 text chosen by state; states with no case keep the previous slot 33 text.
    /// </summary>
    public void ApplyGuideAndEnableOption(bool isEnableOption, bool isActiveOptionBtn = true)
    {
        if(qmState == QuickMatch.State.Random)
        {
            isActiveOptionBtn = false;
        }

        if (quickMatchMgr.MyTeamTID == 0 || quickMatchMgr.OpponentTeamTID == 0)
            isEnableOption = false;

        // 라인업 변경 상태에서는 홈팀에만 설정버튼이 활성화
        if (qmState == QuickMatch.State.Friend_ChangeLineup && quickMatchMgr.MyTeamField == FieldType.Home)
            isEnableOption = true;

        ActiveOptionButton(isActiveOptionBtn, isEnableOption);

        if (isEnableOption)
        {
            Unit.UnitStringUI.Set(stringUIs, 33, 920017); // 설정
            ColorSetterUtil.SetColorSetter(button_Option, ColorSetter.State.Custom1);
        }
        else
        {
            ColorSetterUtil.SetColorSetter(button_Option, ColorSetter.State.Custom0);

            switch (qmState)
            {
                case QuickMatch.State.AI: Unit.UnitStringUI.Set(stringUIs, 33, 991105); break; // 설정_AI대전
                case QuickMatch.State.Random: Unit.UnitStringUI.Set(stringUIs, 33, 991091); break; // 설정_상대팀 검색중
                case QuickMatch.State.Friend: Unit.UnitStringUI.Set(stringUIs, 33, 991081); break; // 설정_상대팀 미 선택
            }
        }
    }

    /// <summary>
    /// Against the computer the button is asked to be enabled, and against players disabled. The
    /// two overrides below then re-enable it for the home side in Friend_ChangeLineup, or in AI
    /// with both teams set, without changing the slot 33 label.
    /// </summary>
    void ApplySettingIcon()
    {
        switch (quickMatchMgr.PlayMode)
        {
            case QuickMatch.Mode.vsCom:
                ApplyGuideAndEnableOption(true, true);
                break;

            case QuickMatch.Mode.vsUser:
                ApplyGuideAndEnableOption(false, true);
                break;

            case QuickMatch.Mode.vsFriend:
                ApplyGuideAndEnableOption(false, true);
                break;
        }

        // 홈팀은 라인업 변경 시 옵션 설정이 보이며, 비활성화 되지 않는다.
        if (myTeamField == FieldType.Home && qmState == QuickMatch.State.Friend_ChangeLineup)
        {
            button_Option.interactable = true;
            ColorSetterUtil.SetColorSetter(button_Option, ColorSetter.State.Custom1);
        }

        if(myTeamField == FieldType.Home && qmState == QuickMatch.State.AI && quickMatchMgr.MyTeamTID != 0 && quickMatchMgr.OpponentTeamTID != 0)
        {
            button_Option.interactable = true;
            ColorSetterUtil.SetColorSetter(button_Option, ColorSetter.State.Custom1);
        }
    }

    /// <summary>
    /// The stadium is taken from the home team id before anything else. Each mode sets its state
    /// and its wait-panel visibility, and computer mode also loads the opponent emblem and name
    /// from the common define table. The redraw then resets remainTime to zero so that no earlier
    /// countdown carries over.
    /// </summary>
    public void ApplyMode()
    {
        quickMatchMgr.StadiumTID = Manage.Utility.GetStadiumTIDFromTeamTID(quickMatchMgr.HomeTeamTID);

        switch (playMode)
        {
            case QuickMatch.Mode.vsCom:
                Unit.UnitStringUI.Set(stringUIs, 34, 920018); // CPU 대전
                qmState = QuickMatch.State.AI;

                quickMatchMgr.opPlayerEmblem = QuickMatchCommonDefineTBL.GetData(QuickMatchCommonDefineData.AIEmblem_DEFAULT_ID);
                quickMatchMgr.opPlayerName = Manage.Utility.GetString(QuickMatchCommonDefineTBL.GetData(QuickMatchCommonDefineData.AI_NICKNAME_DEFAULT_ID));

                ActiveWaitTimer(false, false);
                ActivePlayTimer(false);
                break;

            case QuickMatch.Mode.vsUser:
                Unit.UnitStringUI.Set(stringUIs, 34, 920056); // 랜덤 플레이어와 대전
                qmState = QuickMatch.State.Random;

                ActiveWaitTimer(true, false);
                ActivePlayTimer(false);
                break;

            case QuickMatch.Mode.vsFriend:
                Unit.UnitStringUI.Set(stringUIs, 34, 920056); // 랜덤 플레이어와 대전
                qmState = QuickMatch.State.Friend;

                ActiveWaitTimer(false, false);
                ActivePlayTimer(false);
                break;
        }

        ApplyMyTeam();
        ApplyOpponentTeam();
        ApplySetting();
        ApplyReady();
        remainTime = 0;
        RefreshActiveUI();
    }

    /// <summary>
    /// Refreshes both panels' lists first and then their check marks, which depend on the list
    /// contents.
    /// </summary>
    public void ApplyBookmarkList()
    {
        awayTeamUI.ApplyBookmarkList();
        homeTeamUI.ApplyBookmarkList();
        UpdateBookmarkCheck();
    }

    void ApplyMyTeam()
    {
        button_ChangeField.Apply(920003, 920005, myTeamField != FieldType.Away);

        if (myTeamField == FieldType.Away)
        {
            ApplyAwayTeam();
        }
        else
        {
            ApplyHomeTeam();
        }

        myTeamUI.SetUserEmblem(Singleton<UserInfo>.Inst.emblemTID);

        if (playMode == QuickMatch.Mode.vsUser || playMode == QuickMatch.Mode.vsFriend)
            myTeamUI.SetUserName(Singleton<UserInfo>.Inst.accountName);
    }

    /// <summary>
    /// Mirrors ApplyMyTeam for the opponent side, using the emblem and name held on the manager,
    /// then updates the match-info or empty-info visibility.
    /// </summary>
    void ApplyOpponentTeam()
    {
        if (opponentTeamField == FieldType.Away)
        {
            ApplyAwayTeam();
        }
        else
        {
            ApplyHomeTeam();
        }

        opTeamUI.SetUserEmblem(quickMatchMgr.opPlayerEmblem);

        if (playMode == QuickMatch.Mode.vsUser || playMode == QuickMatch.Mode.vsFriend)
            opTeamUI.SetUserName(quickMatchMgr.opPlayerName);

        UpdateMatchInfoState();
    }

    void ApplyField()
    {
        awayTeamUI.ApplyField();
        homeTeamUI.ApplyField();
        RefreshActiveUI();
    }

    /// <summary>
    /// The pre-start timer is always hidden here. In vsUser the wait panel shows in every state
    /// except Random_ChangeLineup; in vsFriend it shows only once both teams are set and no lineup
    /// change is in progress.
    /// </summary>
    void ApplyInfoUI()
    {
        ActivePlayTimer(false);

        switch (playMode)
        {
            case QuickMatch.Mode.vsCom:
                ActiveWaitTimer(false, false);
                break;

            case QuickMatch.Mode.vsUser:
                ActiveWaitTimer(qmState != QuickMatch.State.Random_ChangeLineup, false);
                break;
            case QuickMatch.Mode.vsFriend:

                // 친선전일때 양팀 라인업 세팅이 끝나기 전까지 라인업 정보 표시
                bool active = qmState != QuickMatch.State.Friend_ChangeLineup && (quickMatchMgr.MyTeamTID != 0 && quickMatchMgr.OpponentTeamTID != 0);

                ActiveWaitTimer(active, false);
                break;
        }
    }

    /// <summary>
    /// Sets the team, then the starting pitcher found by the starter lineup index. Graph values are
    /// updated only when the roster and both lineup lists exist; otherwise the bars keep their
    /// previous values.
    /// </summary>
    void ApplyAwayTeam()
    {
        awayTeamUI.SetTeam(awayTeamTID);

        var roster = quickMatchMgr.AwayTeam.roster;

        if (roster != null)
        {
            var batters = roster.GetBatters(RosterType.Lineup);
            var pitchers = roster.GetPitchers(RosterType.Lineup);

            if (batters != null && pitchers != null)
            {
                var player = roster.FindCardByLineupIndex(quickMatchMgr.AwayTeam.starter);

                if (player != null)
                    awayTeamUI.SetPitcher(player.cardTID);

                // Integer division truncates: contact 70, power 65 and eye 61 sum to 196, and 196
                // / 3 gives 65 for the batting bar.
                int[] avgStats = new int[4];
                avgStats[0] = (Manage.Utility.GetAVGOverall(batters, PlayerStat.B_Contact) + Manage.Utility.GetAVGOverall(batters, PlayerStat.B_Power) + Manage.Utility.GetAVGOverall(batters, PlayerStat.B_BattingEye)) / 3;
                avgStats[1] = Manage.Utility.GetAVGOverall(batters, PlayerStat.R_Sense);
                avgStats[2] = (Manage.Utility.GetAVGOverall(pitchers, PlayerStat.P_Control) + Manage.Utility.GetAVGOverall(pitchers, PlayerStat.P_BallPower) + Manage.Utility.GetAVGOverall(pitchers, PlayerStat.P_Mental)) / 3;
                avgStats[3] = (Manage.Utility.GetAVGOverall(batters, PlayerStat.D_Defense) + Manage.Utility.GetAVGOverall(batters, PlayerStat.D_Throw)) / 2;

                SetAwayStat(avgStats);
            }
        }

        RefreshActiveUI();
    }

    /// <summary>
    /// Same steps as ApplyAwayTeam for the home side; the two must stay identical so the stat bars
    /// compare like with like.
    /// </summary>
    void ApplyHomeTeam()
    {
        homeTeamUI.SetTeam(homeTeamTID);

        var roster = quickMatchMgr.HomeTeam.roster;

        if (roster != null)
        {
            var batters = roster.GetBatters(RosterType.Lineup);
            var pitchers = roster.GetPitchers(RosterType.Lineup);

            if (batters != null && pitchers != null)
            {
                var player = roster.FindCardByLineupIndex(quickMatchMgr.HomeTeam.starter);

                if (player != null)
                    homeTeamUI.SetPitcher(player.cardTID);

                int[] avgStats = new int[4];
                avgStats[0] = (Manage.Utility.GetAVGOverall(batters, PlayerStat.B_Contact) + Manage.Utility.GetAVGOverall(batters, PlayerStat.B_Power) + Manage.Utility.GetAVGOverall(batters, PlayerStat.B_BattingEye)) / 3;
                avgStats[1] = Manage.Utility.GetAVGOverall(batters, PlayerStat.R_Sense);
                avgStats[2] = (Manage.Utility.GetAVGOverall(pitchers, PlayerStat.P_Control) + Manage.Utility.GetAVGOverall(pitchers, PlayerStat.P_BallPower) + Manage.Utility.GetAVGOverall(pitchers, PlayerStat.P_Mental)) / 3;
                avgStats[3] = (Manage.Utility.GetAVGOverall(batters, PlayerStat.D_Defense) + Manage.Utility.GetAVGOverall(batters, PlayerStat.D_Throw)) / 2;

                SetHomeStat(avgStats);
            }
        }

        RefreshActiveUI();
    }

    /// <summary>
    /// Stadium and option texts show real values only when both teams are set or a friend lineup
    /// change is running; otherwise the stadium id passed is 0, weather and time show "-", and play
    /// type shows an empty string. A null lookup at any level leaves that slot's previous text
    /// unchanged.
    /// </summary>
    public void ApplySetting()
    {
        StadiumData stadiumData = null;

        if (quickMatchMgr.StadiumTID != 0)
            stadiumData = Manage.Utility.GetStadiumData(quickMatchMgr.StadiumTID);

        // 구장설정 정보
        bool bSetMyOpTeam = (quickMatchMgr.MyTeamTID != 0 && quickMatchMgr.OpponentTeamTID != 0) || qmState == QuickMatch.State.Friend_ChangeLineup;

        unit_Team.SetStadiumByStadiumTID(bSetMyOpTeam == true ? quickMatchMgr.StadiumTID : 0);

        // 날씨설정
        var weatherData = QuickMatchWeatherOptionTBL.GetData(quickMatchMgr.weatherOptionTID);

        if (weatherData != null)
        {
            var data = WeatherSettingTBL.GetData(weatherData.tID);

            if (data != null)
            {
                if (bSetMyOpTeam == false)
                {
                    UIUtil.SetActive(text_statiumTitle, true);
                    Unit.UnitStringUI.Set(stringUIs, 38, "-");
                }
                else
                {
                    UIUtil.SetActive(text_statiumTitle, false);
                    Unit.UnitStringUI.Set(stringUIs, 38, data.nameTID);
                }
            }
        }

        // 시간설정
        var timeData = QuickMatchTimeOptionTBL.GetData(quickMatchMgr.timeOptionTID);

        if (timeData != null)
        {
            var minigameData = TimeSettingTBL.GetData(timeData.tID);

            if (minigameData != null)
            {
                if (bSetMyOpTeam == false)
                    Unit.UnitStringUI.Set(stringUIs, 39, "-");
                else
                    Unit.UnitStringUI.Set(stringUIs, 39, minigameData.nameTID);
            }
        }

        // 연승설정
        var VictoryData = QuickMatchPlayTypeOptionTBL.GetData(quickMatchMgr.playTypeOptionTID);

        if (VictoryData != null)
        {
            if (bSetMyOpTeam == false)
                Unit.UnitStringUI.Set(stringUIs, 40, string.Empty);
            else
                Unit.UnitStringUI.Set(stringUIs, 40, VictoryData.playTypeString);
        }
    }

    /// <summary>
    /// Uses a strict greater-than-zero test on both ids, so 0 or negative ids count as not set.
    /// </summary>
    void UpdateMatchInfoState()
    {
        bool active = 0 < myTeamTID && 0 < opponentTeamTID;
        UIUtil.SetActive(go_MatchInfo, active);
        UIUtil.SetActive(go_EmptyInfo, !active);
    }

    /// <summary>
    /// Each bar runs from 0 to the global maxStatusLimit. Colours are recomputed after each side is
    /// set, comparing against the other side's current values.
    /// </summary>
    void SetAwayStat(int[] stats)
    {
        for (int i = 0; i < 4; i++)
        {
            graph_TeamStat_A[i].SetValue(0, Singleton<GameGlobal>.Inst.maxStatusLimit, stats[i]);
        }

        RefreshStatColor();
    }

    void SetHomeStat(int[] stats)
    {
        for (int i = 0; i < 4; i++)
        {
            graph_TeamStat_H[i].SetValue(0, Singleton<GameGlobal>.Inst.maxStatusLimit, stats[i]);
        }

        RefreshStatColor();
    }

    /// <summary>
    /// A bar gets Custom1 only when it is strictly larger than the matching bar on the other side;
    /// on a tie both get Custom0. For example, away 72 against home 70 colours away Custom1 and
    /// home Custom0.
    /// </summary>
    void RefreshStatColor()
    {
        for (int i = 0; i < 4; i++)
        {
            if (graph_TeamStat_H[i].value <= graph_TeamStat_A[i].value)
                graph_TeamStat_H[i].SetColor(ColorSetter.State.Custom0);
            else
                graph_TeamStat_H[i].SetColor(ColorSetter.State.Custom1);

            if (graph_TeamStat_A[i].value <= graph_TeamStat_H[i].value)
                graph_TeamStat_A[i].SetColor(ColorSetter.State.Custom0);
            else
                graph_TeamStat_A[i].SetColor(ColorSetter.State.Custom1);
        }
    }

    void UpdateBookmarkCheck()
    {
        awayTeamUI.UpdateBookmarkCheck();
        homeTeamUI.UpdateBookmarkCheck();
    }
    #endregion

    #region Random
    /// <summary>
    /// During a friend lineup change no countdown is loaded. Otherwise MATCHING_WAITING_TIME is
    /// loaded into remainTime and shown raw, and Update counts it down in whichever countdown state
    /// qmState holds.
    /// </summary>
    public void OnMatchingRandom()
    {
        if(qmState == QuickMatch.State.Friend_ChangeLineup)
        {
            ActiveWaitTimer(false, false);
        }
        else
        {
            remainTime = QuickMatchCommonDefineTBL.GetData(QuickMatchCommonDefineData.MATCHING_WAITING_TIME);
            ActiveWaitTimer(false, true);
            UIUtil.SetText(text_WaitTimer, remainTime.ToString());
        }
    }

    /// <summary>
    /// Against the computer, play needs only both teams. Otherwise it also needs at least one side
    /// not ready, so the button turns off once both are ready. For example, me ready with the
    /// opponent not ready gives an enabled button and the PLAY label. When both are ready,
    /// READY_TIME seeds the pre-start countdown.
    /// </summary>
    public void ApplyReady()
    {
        if (playMode == QuickMatch.Mode.vsCom)
        {
            button_Play.interactable = opponentTeamTID > 0 && myTeamTID > 0;
        }
        else
        {
            awayTeamUI.ApplyReady();
            homeTeamUI.ApplyReady();

            button_Play.interactable = opponentTeamTID > 0 && myTeamTID > 0 && (quickMatchMgr.isOpponentReady == false || quickMatchMgr.isMyReady == false);

            if (0 < opponentTeamTID && quickMatchMgr.isMyReady && button_Play.interactable)
                Unit.UnitStringUI.Set(stringUIs, 34, 920014); // PLAY! 플레이!
            else
                Unit.UnitStringUI.Set(stringUIs, 34, 920056); // 랜덤 플레이어와 대전

            // 매치 시작전 대기 ( 내 다른사람 준비가 되면, 대기 타이머가 생긴다. )
            if(quickMatchMgr.isOpponentReady && quickMatchMgr.isMyReady)
            {
                remainTime = QuickMatchCommonDefineTBL.GetData(QuickMatchCommonDefineData.READY_TIME);
                UIUtil.SetText(text_PlayTimer, remainTime.ToString());
            }
        }
    }
    #endregion

    #region OnClick
    /// <summary>
    /// Against the computer the side is swapped locally and the setting callback fires; against a
    /// random user the swap is only forwarded; in friend mode nothing happens beyond the sound.
    /// </summary>
    public void OnClickChangedField()
    {
        AppSound.PlayUISound(UIEffectSound.Ok);

        if (playMode == QuickMatch.Mode.vsCom)
        {
            if (myTeamField == FieldType.Away)
            {
                SetMyField(FieldType.Home);
            }
            else
            {
                SetMyField(FieldType.Away);
            }

            onClickChangedFieldSetting ? .Invoke();
        }
        else if (playMode == QuickMatch.Mode.vsUser)
        {
            onClickChangedField ? .Invoke();
        }
    }

    public void OnClickRecord()
    {
        AppSound.PlayUISound(UIEffectSound.Ok);

		onClickRecord ? .Invoke();
    }

    /// <summary>
    /// Blocked with a message during search or either start countdown, and with a different message
    /// when my team is not chosen yet.
    /// </summary>
    public void OnClickUniform()
    {
        AppSound.PlayUISound(UIEffectSound.Ok);

        if (qmState == QuickMatch.State.Random_Search || qmState == QuickMatch.State.Friend_MatchStart || qmState == QuickMatch.State.Random_MatchStart)
        {
            MessageBoxUI.Open(MsgType.Ok, Manage.Utility.GetString(991079));
            return;
        }

        if(Singleton<QuickMatchManager>.Inst.MyTeamTID == 0)
        {
            MessageBoxUI.Open(MsgType.Ok, Manage.Utility.GetString(991106));
            return;
        }

		onClickUniform ? .Invoke();
    }

    /// <summary>
    /// In user and friend modes a start countdown ignores the click silently and a running search
    /// shows a message; computer mode always forwards it.
    /// </summary>
    public void OnClickOption()
    {
        AppSound.PlayUISound(UIEffectSound.Ok);

        if (playMode == QuickMatch.Mode.vsUser || playMode == QuickMatch.Mode.vsFriend)
        {
            if (qmState == QuickMatch.State.Random_MatchStart || qmState == QuickMatch.State.Friend_MatchStart)
                return;

            if (qmState == QuickMatch.State.Random_Search)
            {
                MessageBoxUI.Open(MsgType.Ok, Manage.Utility.GetString(991079));
                return;
            }
        }

		onClickOption ? .Invoke();
    }

    /// <summary>
    /// Outside computer mode only the player who owns the away side may choose it: a click on the
    /// other side returns silently, and being ready or searching shows a message. chooseTeam is set
    /// before the callback so that the screen hiding for the picker skips the rollback in
    /// SetActive.
    /// </summary>
    public void OnClickChooseTeam_A()
    {
        AppSound.PlayUISound(UIEffectSound.Ok);

        if (playMode != QuickMatch.Mode.vsCom)
        {
            if (myTeamField == FieldType.Home)
                return;

            if (quickMatchMgr.isMyReady == true || qmState == QuickMatch.State.Random_Search)
            {
                MessageBoxUI.Open(MsgType.Ok, Manage.Utility.GetString(991079));
                return;
            }
        }

        chooseTeam = true;

        onClickChooseTeam_A ? .Invoke();
    }

    /// <summary>
    /// Home-side counterpart of OnClickChooseTeam_A, with the same gate and the same chooseTeam
    /// flag.
    /// </summary>
    public void OnClickChooseTeam_H()
    {
        AppSound.PlayUISound(UIEffectSound.Ok);

        if (playMode != QuickMatch.Mode.vsCom)
        {
            if (myTeamField == FieldType.Away)
                return;

            if (quickMatchMgr.isMyReady == true || qmState == QuickMatch.State.Random_Search)
            {
                MessageBoxUI.Open(MsgType.Ok, Manage.Utility.GetString(991079));
                return;
            }
        }

        chooseTeam = true;

        onClickChooseTeam_H ? .Invoke();
    }

    /// <summary>
    /// Same gate as choosing a team, but chooseTeam is not set, so hiding the screen afterward
    /// still runs the rollback in SetActive.
    /// </summary>
    public void OnClickChooseSP_A()
    {
        AppSound.PlayUISound(UIEffectSound.Ok);

        if (playMode != QuickMatch.Mode.vsCom)
        {
            if (myTeamField == FieldType.Home)
                return;

            if (quickMatchMgr.isMyReady == true || qmState == QuickMatch.State.Random_Search)
            {
                MessageBoxUI.Open(MsgType.Ok, Manage.Utility.GetString(991079));
                return;
            }
        }

		onClickChooseSP_A ? .Invoke();
    }

    public void OnClickChooseSP_H()
    {
        AppSound.PlayUISound(UIEffectSound.Ok);

        if (playMode != QuickMatch.Mode.vsCom)
        {
            if (myTeamField == FieldType.Away)
                return;

            if (quickMatchMgr.isMyReady == true || qmState == QuickMatch.State.Random_Search)
            {
                MessageBoxUI.Open(MsgType.Ok, Manage.Utility.GetString(991079));
                return;
            }
        }

		onClickChooseSP_H ? .Invoke();
    }

    public void OnClickFormation_A()
    {
        AppSound.PlayUISound(UIEffectSound.Ok);

		onClickLineupView_A ? .Invoke();
    }

    public void OnClickFormation_H()
    {
        AppSound.PlayUISound(UIEffectSound.Ok);

		onClickLineupView_H ? .Invoke();
    }

    /// <summary>
    /// Unlike the team and pitcher handlers, a click on the other player's side here shows the
    /// message instead of returning silently.
    /// </summary>
    public void OnClickLineup_A()
    {
        AppSound.PlayUISound(UIEffectSound.Ok);

        if (playMode != QuickMatch.Mode.vsCom)
        {
            if (myTeamField == FieldType.Home || quickMatchMgr.isMyReady == true || qmState == QuickMatch.State.Random_Search)
            {
                MessageBoxUI.Open(MsgType.Ok, Manage.Utility.GetString(991079));
                return;
            }
        }

		onClickLineup_A ? .Invoke();
    }

    public void OnClickLineup_H()
    {
        AppSound.PlayUISound(UIEffectSound.Ok);

        if (playMode != QuickMatch.Mode.vsCom)
        {
            if (myTeamField == FieldType.Away || quickMatchMgr.isMyReady == true || qmState == QuickMatch.State.Random_Search)
            {
                MessageBoxUI.Open(MsgType.Ok, Manage.Utility.GetString(991079));
                return;
            }
        }

		onClickLineup_H ? .Invoke();
    }

    public void OnClickTeamDetailInfo_A()
    {
        AppSound.PlayUISound(UIEffectSound.Ok);

        onClickTeamDetailInfo_A ? .Invoke();
    }

    public void OnClickTeamDetailInfo_H()
    {
        AppSound.PlayUISound(UIEffectSound.Ok);

		onClickTeamDetailInfo_H ? .Invoke();
    }

    /// <summary>
    /// Forwarded unchanged from the panels; no sound is played and no mode check is made.
    /// </summary>
    public void OnAddBookmark(int teamTID)
    {
		onAddBookmark ? .Invoke(teamTID);
    }

    public void OnDelBookmark(int teamTID)
    {
		onDelBookmark ? .Invoke(teamTID);
    }

    /// <summary>
    /// Same ready and search gate as the other edits. The list and my team are redrawn, and
    /// onChangeTeam is raised, only when the manager reports that the bookmark was applied.
    /// </summary>
    public void OnClickBookmarkTeam(int index)
    {
        if (playMode != QuickMatch.Mode.vsCom)
        {
            if (quickMatchMgr.isMyReady || qmState == QuickMatch.State.Random_Search)
            {
                MessageBoxUI.Open(MsgType.Ok, Manage.Utility.GetString(991079));
                return;
            }
        }

        if (quickMatchMgr.SetMyTeamByBookmark(index) == true)
        {
            ApplyMyTeam();
            ApplyBookmarkList();

            onChangeTeam ? .Invoke();
        }
    }

    /// <summary>
    /// A team id below 1 means the slot is empty; the list is redrawn instead of forwarding a
    /// deletion.
    /// </summary>
    public void OnClickDelBookmark(int index)
    {
        AppSound.PlayUISound(UIEffectSound.Ok);

        int teamTID = quickMatchMgr.GetBookmarkTeamTID(index);

        if(teamTID < 1)
        {
            ApplyBookmarkList();
            return;
        }

        onDelBookmark ? .Invoke(teamTID);
    }

    /// <summary>
    /// MATCHING_DELAY_TIME is loaded before the callback so the countdown is ready when the state
    /// moves into search.
    /// </summary>
    public void OnClickVersusRandom()
    {
        AppSound.PlayUISound(UIEffectSound.Ok);

        remainTime = QuickMatchCommonDefineTBL.GetData(QuickMatchCommonDefineData.MATCHING_DELAY_TIME);

		onClickVersusRandom ? .Invoke();
    }

    public void OnClickVersusFriend()
    {
        AppSound.PlayUISound(UIEffectSound.Ok);

		onClickVersusFriend ? .Invoke();
    }

    /// <summary>
    /// The state and timer are reset before the callback, so its handler sees Random with no time
    /// left. Clear and SetActive call this after setting Random themselves.
    /// </summary>
    public void OnClickCancel_RandomMatching()
    {
        AppSound.PlayUISound(UIEffectSound.Ok);

        qmState = QuickMatch.State.Random;
        remainTime = 0;

		onClickRandomCancel ? .Invoke();
    }

    /// <summary>
    /// The button is disabled before invoking, so another tap cannot fire onClickPlay again until
    /// ApplyReady re-enables it.
    /// </summary>
    public void OnClickPlay()
    {
        AppSound.PlayUISound(UIEffectSound.GameStart);

        button_Play.interactable = false;
		onClickPlay ? .Invoke();
    }
    #endregion
}
