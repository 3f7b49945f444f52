/*
 * Runs the quick match screen: it builds the sub-panels, shows one at a time, and turns button
 * presses into changes on the shared QuickMatchManager singleton or into requests sent through the
 * scene protocol. Init must run first, because it creates every panel and wires its callbacks to
 * the handlers below. Handlers read and write manager fields such as PlayMode, state, MyTeamTID,
 * MyTeamField and the two ready flags, and these fields decide which branch later handlers take.
 * Team and starting-pitcher pickers work in two steps: the opener records in bMyTeamChoose which
 * side was clicked, and the selection callback reads it back. ActiveUI stores the visible screen
 * in currUI, which OnBack uses to choose where to go.
 */
using Classes;
using Classes.Misc;
using Net;
using Ngi;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using static Boxscore;
using QuickMatch;
using static UIUtil;

public class QuickMatchSceneUI : UIManager
{
	/// <summary>
	/// Values up to SelectSPPopup double as the slot indexes passed to AddByMake and Inactive, so
	/// ModeSelect is slot 0, Prepare slot 1 and SelectSPPopup slot 10. Max, which is 11, is the
	/// slot count used by NewBases and by the loop in Clear. ActiveUI only switches the screen for
	/// ModeSelect, Prepare, TeamChoose and MatchResult.
	/// </summary>
	public enum UIType
	{
		ModeSelect,
		Prepare,
		SettingPopup,
		UniformPopup,
		FriendSelect,
		TeamChoose,
		MatchRecord,
		FriendInvite,
		MatchResult,
		MatchRequest,
		SelectSPPopup,
		Max
	}

	/// <summary>
	/// Last type passed to ActiveUI, read by OnBack. Popups opened directly through
	/// UIUtil.SetActive, such as settings, uniform and starting pitcher, leave it unchanged.
	/// </summary>
	private UIType currUI;

	/// <summary>
	/// True when the side whose picker was last opened is the user's own side. OnSelectTeam and
	/// OnSelectSP read it to decide whether the pick goes to the user's team or to the opponent.
	/// </summary>
	private bool bMyTeamChoose;

	/// <summary>
	/// Invoked by OnStartMatch after every panel is hidden. If nothing is assigned, starting a
	/// match only hides the panels.
	/// </summary>
	public Action onStartMatch;

	/// <summary>
	/// Resolves the singleton on every access rather than caching it, so all handlers share one
	/// manager instance.
	/// </summary>
	private QuickMatchManager quickMatchMgr
	{
		get
		{
			return Singleton<QuickMatchManager>.Inst;
		}
	}

	private Match.DataManager matchDataMgr
	{
		get
		{
			return quickMatchMgr.matchDataMgr;
		}
	}

	/// <summary>
	/// Uses an "as" cast, so this is null when the current scene is not a QuickMatchScene, and
	/// sceneProtocol would then throw a NullReferenceException.
	/// </summary>
	public QuickMatchScene scene => AppScene.scene as QuickMatchScene;

	public QuickMatchSceneProtocol sceneProtocol => scene.sceneProtocol;

	public QuickMatchResultUI matchResultUI
	{
		get;
		set;
	}

	public QuickMatchRecordUI recordUI
	{
		get;
		set;
	}

	public QuickMatchModeSelectUI quickMatchModeSelectUI
	{
		get;
		set;
	}

	public QuickMatchPrepareUI quickMatchPrepareUI
	{
		get;
		set;
	}

	public QuickMatchSettingUI quickMatchSettingUI
	{
		get;
		set;
	}

	public QuickMatchUniformUI quickMatchUniformUI
	{
		get;
		set;
	}

	public QuickMatchTeamSelectUI quickMatchTeamSelectUI
	{
		get;
		set;
	}

	public QuickMatchSelectSPUI selectSPUI
	{
		get;
		set;
	}

	public override void Init()
	{
		// Reserves the 11 slots, one per UIType below Max, before base initialisation and before
		// any AddByMake call fills them.
		base.NewBases(11);
		base.Init();
		// The back button on the top bar routes to OnBack, which goes back one screen based on
		// currUI.
		MainTopUI.Active("이사만루3", new Action(OnBack), null);
		quickMatchModeSelectUI = ActiveQuickMatchModeSelectUI();
		quickMatchModeSelectUI.onClickModeSelect = OnClickSubSceneUI;
		quickMatchModeSelectUI.onClickStatistics = OnClickStatistics;
		quickMatchPrepareUI = ActiveQuickMatchPrepareUI();
		quickMatchPrepareUI.onClickRecord = OnClickRecord;
		quickMatchPrepareUI.onClickUniform = OnClickUniform;
		quickMatchPrepareUI.onClickOption = OnClickOption;
		quickMatchPrepareUI.onClickPlay = OnClickPlay;
		quickMatchPrepareUI.onClickChooseTeam_A = OnOpenTeamChoose_A;
		quickMatchPrepareUI.onClickChooseTeam_H = OnOpenTeamChoose_H;
		quickMatchPrepareUI.onClickChooseSP_A = OnOpenSelectSP_A;
		quickMatchPrepareUI.onClickChooseSP_H = OnOpenSelectSP_H;
		quickMatchPrepareUI.onClickTeamDetailInfo_A = OnClickTeamDetailInfo_A;
		quickMatchPrepareUI.onClickTeamDetailInfo_H = OnClickTeamDetailInfo_H;
		quickMatchPrepareUI.onClickLineupView_A = OnClickLineup_A;
		quickMatchPrepareUI.onClickLineupView_H = OnClickLineup_H;
		// The view and edit lineup buttons share one handler per side; that handler decides from
		// MyTeamField whether the box opens as the user's team.
		quickMatchPrepareUI.onClickLineup_A = OnClickLineup_A;
		quickMatchPrepareUI.onClickLineup_H = OnClickLineup_H;
		quickMatchPrepareUI.onClickVersusRandom = OnClickRandomMatch;
		quickMatchPrepareUI.onClickVersusFriend = OnClickFriendMatch;
		quickMatchPrepareUI.onClickRandomCancel = OnClickRandomCancel;
		quickMatchPrepareUI.onChangeTeam = OnChangeLineup;
		quickMatchPrepareUI.onClickChangedField = OnClickChangedField;
		quickMatchPrepareUI.onClickChangedFieldSetting = OnClickChangeField;
		quickMatchPrepareUI.onAddBookmark = OnAddBookmark;
		quickMatchPrepareUI.onDelBookmark = OnDelBookmark;
		quickMatchPrepareUI.onDestroyMatch = OnDestroyMatch;
		quickMatchSettingUI = ActiveQuickMatchSettingUI();
		quickMatchSettingUI.onClickApply = OnSettingApply;
		quickMatchUniformUI = ActiveQuickMatchUniformUI();
		quickMatchUniformUI.onClickApply = OnUniformApply;
		quickMatchTeamSelectUI = ActiveQuickMatchTeamSelectUI();
		quickMatchTeamSelectUI.onSelectTeam = OnSelectTeam;
		quickMatchTeamSelectUI.onViewTeamInfo = OnClickViewTeamInfo;
		selectSPUI = ActiveQuickMatchSelectSPUI();
		selectSPUI.onSelectSP = OnSelectSP;
		recordUI = ActiveQuickMatchRecordUI();
		matchResultUI = ActiveMatchResultUI();
		matchResultUI.onRematch = OnRematch;
		matchResultUI.onNewMatch = OnNewMatch;
		// Every panel created above starts hidden, and the branch below chooses the first screen:
		// a finished game shows its result, a manager state of Max shows mode selection, and any
		// other state starts a fresh preparation.
		SetActiveAll(isActive: false);
		if (quickMatchMgr.status == QuickMatchScene.Status.Result)
		{
			OnResult();
		}
		else if (quickMatchMgr.state == State.Max)
		{
			ActiveUI(UIType.ModeSelect);
		}
		else
		{
			OnNewMatch();
		}
		// Runs after the first screen is up, so a pending friend-invite popup opens on top of it.
		CheckStartWithPopup();
	}

	public override void Clear()
	{
		// A room is destroyed on the server only when leaving for a scene other than gameplay,
		// with a non-zero play mode and a positive opponent game index. Moving into gameplay keeps
		// the room.
		if (AppScene.sceneType != SceneType.GamePlayScene && quickMatchMgr.PlayMode != 0 && 0 < quickMatchMgr.opGameIndex)
		{
			sceneProtocol.OnSend_R_MATCHROOM_DESTROY();
		}
		// Removes all 11 slots before base.Clear runs.
		for (int i = 0; i < 11; i++)
		{
			Remove(i);
		}
		base.Clear();
		MainTopUI.Hide();
	}

	public override bool Shuts()
	{
		// Returns false when no result panel exists; otherwise the result panel decides.
		return null != matchResultUI && matchResultUI.Shuts();
	}

	private void CheckStartWithPopup()
	{
		int popupDetail = 0;
		int popupUIParam = default(int);
		// Asks AppScene for a pending popup key; the detail value it returns gives the friend
		// box's starting tab.
		int popupSyncKey = Singleton<AppScene>.Inst.GetPopupUI(out popupDetail, out popupUIParam);
		// Only key 26 is handled here; any other key opens nothing.
		if (popupSyncKey == 26 && (new FriendInviteBoxUI.SetInfo() is FriendInviteBoxUI.SetInfo friendInviteBoxUISetInfo))
		{
			friendInviteBoxUISetInfo.Reset();
			friendInviteBoxUISetInfo.curMainTab = (FriendInviteBoxUI.MainTab)popupDetail;
			friendInviteBoxUISetInfo.inviteType = FriendInviteBoxUI.InviteType.QuickMatch;
			FriendInviteBoxUI.Open(friendInviteBoxUISetInfo);
		}
	}

	public bool LoadUI()
	{
		return true;
	}

	private QuickMatchTeamSelectUI ActiveQuickMatchTeamSelectUI()
	{
		// Each Active helper creates its panel in the slot matching its UIType and returns it,
		// logging an error when the result is null. Helpers whose first argument is 0 also pass
		// this object's gameObject as a parent, while the 920 ones do not.
		QuickMatchTeamSelectUI quickMatchTeamSelectUI = this.AddByMake<QuickMatchTeamSelectUI>(0, 5, new UIResc("QuickMatch", "QuickMatchTeamSelectUI"), base.gameObject);
		if (quickMatchTeamSelectUI == null)
		{
			Debug.LogErrorFormat("[QUICK_MATCH] QuickMatchTeamSelectUI active is failed!");
		}
		return quickMatchTeamSelectUI;
	}

	private QuickMatchTeamSelectUI InactiveQuickMatchTeamSelectUI()
	{
		// Each Inactive helper hides the panel held in the given slot; here that is 5, the
		// TeamChoose index.
		return this.Inactive<QuickMatchTeamSelectUI>(5);
	}

	private QuickMatchModeSelectUI ActiveQuickMatchModeSelectUI()
	{
		QuickMatchModeSelectUI quickMatchModeSelectUI = this.AddByMake<QuickMatchModeSelectUI>(0, 0, new UIResc("QuickMatch", "QuickMatchModeSelectUI"), base.gameObject);
		if (quickMatchModeSelectUI == null)
		{
			Debug.LogErrorFormat("[QUICK_MATCH] QuickMatchModeSelectUI active is failed!");
		}
		return quickMatchModeSelectUI;
	}

	private QuickMatchModeSelectUI InactiveQuickMatchModeSelectUI()
	{
		return this.Inactive<QuickMatchModeSelectUI>(0);
	}

	private QuickMatchPrepareUI ActiveQuickMatchPrepareUI()
	{
		QuickMatchPrepareUI quickMatchPrepareUI = this.AddByMake<QuickMatchPrepareUI>(0, 1, new UIResc("QuickMatch", "QuickMatchPrepareUI"), base.gameObject);
		if (quickMatchPrepareUI == null)
		{
			Debug.LogErrorFormat("[QUICK_MATCH] QuickMatchPrepareUI active is failed!");
		}
		return quickMatchPrepareUI;
	}

	private QuickMatchPrepareUI InactiveQuickMatchPrepareUI()
	{
		return this.Inactive<QuickMatchPrepareUI>(1);
	}

	private QuickMatchSettingUI ActiveQuickMatchSettingUI()
	{
		QuickMatchSettingUI quickMatchSettingUI = this.AddByMake<QuickMatchSettingUI>(920, 2, new UIResc("QuickMatch", "QuickMatchSettingUI"));
		if (quickMatchSettingUI == null)
		{
			Debug.LogErrorFormat("[QUICK_MATCH] QuickMatchSettingUI active is failed!");
		}
		return quickMatchSettingUI;
	}

	private QuickMatchSettingUI InactiveQuickMatchSettingUI()
	{
		return this.Inactive<QuickMatchSettingUI>(2);
	}

	private QuickMatchUniformUI ActiveQuickMatchUniformUI()
	{
		QuickMatchUniformUI quickMatchUniformUI = this.AddByMake<QuickMatchUniformUI>(920, 3, new UIResc("QuickMatch", "QuickMatchUniformUI"));
		if (quickMatchUniformUI == null)
		{
			Debug.LogErrorFormat("[QUICK_MATCH] QuickMatchUniformUI active is failed!");
		}
		return quickMatchUniformUI;
	}

	private QuickMatchUniformUI InactiveQuickMatchUniformUI()
	{
		return this.Inactive<QuickMatchUniformUI>(3);
	}

	private QuickMatchRecordUI ActiveQuickMatchRecordUI()
	{
		QuickMatchRecordUI quickMatchRecordUI = this.AddByMake<QuickMatchRecordUI>(920, 6, new UIResc("QuickMatch", "QuickMatchRecordUI"));
		if (quickMatchRecordUI == null)
		{
			Debug.LogErrorFormat("[QUICK_MATCH] QuickMatchRecordUI active is failed!");
		}
		return quickMatchRecordUI;
	}

	private QuickMatchRecordUI InactiveQuickMatchRecordUI()
	{
		return this.Inactive<QuickMatchRecordUI>(6);
	}

	private QuickMatchRequestUI ActiveQuickMatchRequestUI()
	{
		QuickMatchRequestUI quickMatchRequestUI = this.AddByMake<QuickMatchRequestUI>(920, 9, new UIResc("QuickMatch", "QuickMatchRequestUI"));
		if (quickMatchRequestUI == null)
		{
			Debug.LogErrorFormat("[QUICK_MATCH] QuickMatchRequestUI active is failed!");
		}
		return quickMatchRequestUI;
	}

	private QuickMatchRequestUI InactiveQuickMatchRequestUI()
	{
		return this.Inactive<QuickMatchRequestUI>(9);
	}

	private QuickMatchResultUI ActiveMatchResultUI()
	{
		QuickMatchResultUI quickMatchResultUI = this.AddByMake<QuickMatchResultUI>(0, 8, new UIResc("QuickMatch", "QuickMatchResultUI"), base.gameObject);
		if (quickMatchResultUI == null)
		{
			Debug.LogErrorFormat("[QUICK_MATCH] MatchResultUI active is failed!");
		}
		return quickMatchResultUI;
	}

	private QuickMatchResultUI InactiveMatchResultUI()
	{
		return this.Inactive<QuickMatchResultUI>(8);
	}

	private QuickMatchSelectSPUI ActiveQuickMatchSelectSPUI()
	{
		QuickMatchSelectSPUI quickMatchSelectSPUI = this.AddByMake<QuickMatchSelectSPUI>(0, 10, new UIResc("QuickMatch", "QuickMatchSelectSPUI"), base.gameObject);
		if (quickMatchSelectSPUI == null)
		{
			Debug.LogErrorFormat("[QUICK_MATCH] QuickMatchSelectSPUI active is failed!");
		}
		return quickMatchSelectSPUI;
	}

	private QuickMatchSelectSPUI InactiveQuickMatchSelectSPUI()
	{
		return this.Inactive<QuickMatchSelectSPUI>(10);
	}

	/// <summary>
	/// The type is stored before the switch, so a type without a case still updates currUI while
	/// leaving the screen as it was.
	/// </summary>
	public void ActiveUI(UIType type)
	{
		currUI = type;
		switch (type)
		{
		case UIType.ModeSelect:
			SetActiveAll(isActive: false);
			UIUtil.SetActive(quickMatchModeSelectUI, value: true);
			MainTopUI.Active(920002, null, null);
			break;
		case UIType.Prepare:
			// Prepare is the only case that passes its own panel to SetActiveAll, then activates
			// it and refreshes its content before setting the top bar for the current mode.
			SetActiveAll(isActive: false, quickMatchPrepareUI);
			UIUtil.SetActive(quickMatchPrepareUI, value: true);
			RefreshPrepareUI();
			switch (quickMatchMgr.PlayMode)
			{
			case Mode.vsCom:
				MainTopUI.Active(920059, null, null);
				break;
			case Mode.vsUser:
				MainTopUI.Active(920061, null, null);
				break;
			case Mode.vsFriend:
				MainTopUI.Active(920063, null, null);
				break;
			}
			break;
		case UIType.TeamChoose:
			SetActiveAll(isActive: false);
			UIUtil.SetActive(quickMatchTeamSelectUI, value: true);
			MainTopUI.Active(920004, null, null);
			break;
		// Showing a result also moves the manager into the result state of the current mode, and
		// hides the back button and the user info on the top bar.
		case UIType.MatchResult:
			SetActiveAll(isActive: false);
			UIUtil.SetActive(matchResultUI, value: true);
			switch (quickMatchMgr.PlayMode)
			{
			case Mode.vsCom:
				quickMatchMgr.state = State.AI_Result;
				MainTopUI.Active(920059, null, null);
				break;
			case Mode.vsUser:
				quickMatchMgr.state = State.Random_Result;
				MainTopUI.Active(920061, null, null);
				break;
			case Mode.vsFriend:
				quickMatchMgr.state = State.Friend_Result;
				MainTopUI.Active(920063, null, null);
				break;
			}
			MainTopUI.HideBackButton();
			MainTopUI.DisableUserInfo();
			break;
		}
	}

	public void SetupPrepareUI(Mode mode)
	{
		// The order matters: match data is reset and the game number reserved first, and PlayMode
		// is set before ApplyScheduleTeam, which reads it.
		matchDataMgr.Initialize();
		quickMatchMgr.SetupReserveGameNum();
		quickMatchMgr.PlayMode = mode;
		ApplyScheduleTeam();
		// Any non-zero mode always puts the user's team on the home side.
		if (quickMatchMgr.PlayMode != 0)
		{
			quickMatchMgr.MyTeamField = FieldType.Home;
		}
		// The panel is activated and refreshed before ApplyMode runs on it.
		ActiveUI(UIType.Prepare);
		quickMatchPrepareUI.ApplyMode();
	}

	public void OnClickSubSceneUI(QuickMatchSubScene.Type subSceneType)
	{
		scene.OnMove((int)subSceneType, 0);
	}

	public void OnClickStatistics()
	{
		sceneProtocol.OnSend_R_QUICKMATCH_STATISTICS();
	}

	public void OnClickRecord()
	{
		// Records are requested only while no top-player data is held. The cached history, player
		// records and play patterns are cleared, and kinds 0, 1 and 2 are requested, each with
		// argument 1. Later clicks with data present send nothing.
		if (quickMatchMgr.matchTopPlayer.Count == 0)
		{
			quickMatchMgr.ClearMatchHistory();
			quickMatchMgr.ClearPlayerRecord();
			quickMatchMgr.ClearUserPlayPattern();
			sceneProtocol.OnSend_R_QUICKMATCH_RECORD(0, 1);
			sceneProtocol.OnSend_R_QUICKMATCH_RECORD(1, 1);
			sceneProtocol.OnSend_R_QUICKMATCH_RECORD(2, 1);
		}
	}

	public void OnClickUniform()
	{
		UIUtil.SetActive(quickMatchUniformUI, value: true);
	}

	public void OnApplyRecord()
	{
		// Fills the record panel for the current play mode.
		recordUI.Apply(quickMatchMgr.PlayMode);
	}

	public void OnMatchingRandom()
	{
		RefreshPrepareUI();
		quickMatchPrepareUI.OnMatchingRandom();
	}

	public void RefreshPrepareUI()
	{
		quickMatchPrepareUI.Refresh();
	}

	public void OnChangeLineup()
	{
		// Against the computer, lineup changes stay local and only refresh the panel. In other
		// modes the change is sent to the room, except in the plain Random and Friend states.
		if (quickMatchMgr.PlayMode == Mode.vsCom)
		{
			RefreshPrepareUI();
		}
		else if (quickMatchMgr.state != State.Random && quickMatchMgr.state != State.Friend)
		{
			// When MyTeamTID is 0 the message carries 0 for uniform and starter and an empty
			// player list; otherwise it carries my team's current uniform, main roster and
			// starter.
			sceneProtocol.OnSend_R_MATCHROOM_USER_CHANGE(quickMatchMgr.MyTeamTID, (quickMatchMgr.MyTeamTID != 0) ? quickMatchMgr.myTeam.uniformTID : 0, (quickMatchMgr.MyTeamTID != 0) ? quickMatchMgr.myTeam.roster.GetMainRosterPlayers() : new List<PlayerBase>(), (quickMatchMgr.MyTeamTID == 0) ? 0 : quickMatchMgr.myTeam.starter);
		}
	}

	public void OnClickChangedField()
	{
		sceneProtocol.OnSend_R_MATCHROOM_HOME_AWAY_CHANGE();
	}

	public void OnClickOption()
	{
		// The settings panel is blocked with message 991080 while the user is ready and holds the
		// home team. Otherwise it opens.
		if (quickMatchMgr.isMyReady && quickMatchMgr.MyTeamTID == quickMatchMgr.HomeTeamTID)
		{
			MessageBoxUI.Open(MsgType.Ok, Manage.Utility.GetString(991080));
		}
		else
		{
			UIUtil.SetActive(quickMatchSettingUI, value: true);
		}
	}

	public void ApplyReady()
	{
		quickMatchPrepareUI.ApplyReady();
	}

	public void ApplyScheduleTeam()
	{
		// Applies only when PlayMode is 0. The schedule row is looked up by mode, roster update
		// time and my team, and a missing row leaves both fields unchanged.
		if (quickMatchMgr.PlayMode == 0)
		{
			QuickMatchScheduleData data = QuickMatchScheduleTBL.GetData(quickMatchMgr.PlayMode, quickMatchMgr.rosterUpdateTime, quickMatchMgr.MyTeamTID);
			if (!(null == data))
			{
				// Example: if the row has away team 12 and home team 7 and my team is 12, the
				// opponent becomes 7 and my side is Away. If my team is 5, which matches neither
				// side, the else branch makes 12 the opponent and my side Home.
				if (data.awayTeamTID == quickMatchMgr.MyTeamTID)
				{
					quickMatchMgr.OpponentTeamTID = data.homeTeamTID;
					quickMatchMgr.MyTeamField = FieldType.Away;
				}
				else
				{
					quickMatchMgr.OpponentTeamTID = data.awayTeamTID;
					quickMatchMgr.MyTeamField = FieldType.Home;
				}
			}
		}
	}

	public void OnClickPlay()
	{
		switch (quickMatchMgr.PlayMode)
		{
		case Mode.vsCom:
			// Against the computer, any pending invite is declined first, then the AI start notice
			// is sent and the match starts at once.
			if (null != AlarmBoxUI.instance && AlarmBoxUI.instance.isInviting)
			{
				Singleton<DataGlobalProtocol>.Inst.OnSend_R_QUICKMATCH_EXERCISE_ANSWER(0, 0);
			}
			sceneProtocol.OnSend_N_QUICKMATCH_AI_MATCH_START();
			OnStartMatch();
			break;
		case Mode.vsUser:
			// In user and friend modes, each click toggles my ready state (1 when not ready, 0
			// when ready) until both sides are ready. A click after that starts the match.
			if (!quickMatchMgr.isOpponentReady || !quickMatchMgr.isMyReady)
			{
				sceneProtocol.OnSend_R_MATCHROOM_READY((byte)(quickMatchMgr.isMyReady ? 0 : 1));
			}
			else if (quickMatchMgr.isMyReady && quickMatchMgr.isOpponentReady)
			{
				OnStartMatch();
			}
			break;
		case Mode.vsFriend:
			if (!quickMatchMgr.isOpponentReady || !quickMatchMgr.isMyReady)
			{
				sceneProtocol.OnSend_R_MATCHROOM_READY((byte)(quickMatchMgr.isMyReady ? 0 : 1));
			}
			else if (quickMatchMgr.isMyReady && quickMatchMgr.isOpponentReady)
			{
				OnStartMatch();
			}
			break;
		}
	}

	public void OnOpenTeamChoose_A()
	{
		// Compares the clicked side with my field. The picker opens with that side's current team
		// preselected.
		bMyTeamChoose = (quickMatchMgr.MyTeamField == FieldType.Away);
		ActiveUI(UIType.TeamChoose);
		quickMatchTeamSelectUI.Apply(quickMatchMgr.AwayTeamTID);
	}

	public void OnOpenTeamChoose_H()
	{
		bMyTeamChoose = (quickMatchMgr.MyTeamField == FieldType.Home);
		ActiveUI(UIType.TeamChoose);
		quickMatchTeamSelectUI.Apply(quickMatchMgr.HomeTeamTID);
	}

	public void OnOpenSelectSP_A()
	{
		// Opens the pitcher picker in edit mode with the away roster and the away team's current
		// starter; the choice comes back through OnSelectSP.
		bMyTeamChoose = (quickMatchMgr.MyTeamField == FieldType.Away);
		UIUtil.SetActive(selectSPUI, value: true);
		selectSPUI.Apply(new LineupManageUI.SetInfo
		{
			teamRoster = quickMatchMgr.AwayTeam.roster,
			isViewMode = false,
			teamTID = quickMatchMgr.AwayTeamTID,
			isDetailBoxTab = false,
			starterPitcher = quickMatchMgr.AwayTeam.starter
		});
	}

	public void OnOpenSelectSP_H()
	{
		bMyTeamChoose = (quickMatchMgr.MyTeamField == FieldType.Home);
		UIUtil.SetActive(selectSPUI, value: true);
		selectSPUI.Apply(new LineupManageUI.SetInfo
		{
			teamRoster = quickMatchMgr.HomeTeam.roster,
			isViewMode = false,
			teamTID = quickMatchMgr.HomeTeamTID,
			isDetailBoxTab = false,
			starterPitcher = quickMatchMgr.HomeTeam.starter
		});
	}

	public void OnClickTeamDetailInfo_A()
	{
		TeamInformationUI teamInformationUI = TeamInformationUI.Open(quickMatchMgr.AwayTeamTID);
		teamInformationUI.onClickFormationView = OnClickFormationView;
		// Closing the team info panel refreshes the prepare panel's bookmark list, since bookmarks
		// may have changed inside it.
		teamInformationUI.onClickClose = quickMatchPrepareUI.ApplyBookmarkList;
		teamInformationUI.onAddBookmark = OnAddBookmark;
		teamInformationUI.onDelBookmark = OnDelBookmark;
	}

	public void OnClickTeamDetailInfo_H()
	{
		TeamInformationUI teamInformationUI = TeamInformationUI.Open(quickMatchMgr.HomeTeamTID);
		teamInformationUI.onClickFormationView = OnClickFormationView;
		teamInformationUI.onClickClose = quickMatchPrepareUI.ApplyBookmarkList;
		teamInformationUI.onAddBookmark = OnAddBookmark;
		teamInformationUI.onDelBookmark = OnDelBookmark;
	}

	public void OnClickLineup_A()
	{
		// Reuses the shared static setInfo object, so Reset clears earlier values first. The
		// management view flag is set when the away side is not mine, and the user-team flag when
		// it is.
		LineupBoxUI.SetInfo setInfo = LineupBoxUI.setInfo;
		setInfo.Reset();
		setInfo.activePage = LineupBoxUI.Page.Management;
		setInfo.teamTID = quickMatchMgr.AwayTeamTID;
		setInfo.teamRoster = quickMatchMgr.AwayTeam.roster;
		setInfo.isManageView = (quickMatchMgr.MyTeamField != 0);
		setInfo.isSecondView = true;
		setInfo.isManageStorageTab = false;
		setInfo.isManageInvenTab = false;
		setInfo.isUserTeam = (quickMatchMgr.MyTeamField == 0);
		setInfo.isSeconds = false;
		setInfo.onSwapPlayer = OnSwapPlayer;
		setInfo.onSwapPosition = OnSwapPosition;
		setInfo.isDetailBoxTab = false;
		setInfo.isMyPlayer = false;
		setInfo.starterPitcher = quickMatchMgr.AwayTeam.starter;
		// OnChangeLineup is hooked on close for matches against the computer or for my own team.
		// Otherwise onClose keeps whatever Reset left.
		if (quickMatchMgr.PlayMode == Mode.vsCom)
		{
			setInfo.onClose = OnChangeLineup;
		}
		if (setInfo.isUserTeam)
		{
			setInfo.onClose = OnChangeLineup;
		}
		LineupBoxUI.Open(setInfo);
	}

	public void OnClickLineup_H()
	{
		// Mirrors OnClickLineup_A for the home side.
		LineupBoxUI.SetInfo setInfo = LineupBoxUI.setInfo;
		setInfo.Reset();
		setInfo.activePage = LineupBoxUI.Page.Management;
		setInfo.teamTID = quickMatchMgr.HomeTeamTID;
		setInfo.teamRoster = quickMatchMgr.HomeTeam.roster;
		setInfo.isManageView = (quickMatchMgr.MyTeamField != FieldType.Home);
		setInfo.isSecondView = true;
		setInfo.isManageStorageTab = false;
		setInfo.isManageInvenTab = false;
		setInfo.isUserTeam = (quickMatchMgr.MyTeamField == FieldType.Home);
		setInfo.isSeconds = false;
		setInfo.onSwapPlayer = OnSwapPlayer;
		setInfo.onSwapPosition = OnSwapPosition;
		setInfo.isDetailBoxTab = false;
		setInfo.isMyPlayer = false;
		setInfo.starterPitcher = quickMatchMgr.HomeTeam.starter;
		if (quickMatchMgr.PlayMode == Mode.vsCom)
		{
			setInfo.onClose = OnChangeLineup;
		}
		if (setInfo.isUserTeam)
		{
			setInfo.onClose = OnChangeLineup;
		}
		LineupBoxUI.Open(setInfo);
	}

	public void OnClickRandomMatch()
	{
		if (null != AlarmBoxUI.instance && AlarmBoxUI.instance.isInviting)
		{
			Singleton<DataGlobalProtocol>.Inst.OnSend_R_QUICKMATCH_EXERCISE_ANSWER(0, 0);
		}
		// Nothing is sent, and the state is unchanged, when no play type row exists for the
		// current rule.
		PlayTypeSettingData data = PlayTypeSettingTBL.GetData(quickMatchMgr.PlayRuleType);
		if (data != null)
		{
			Result result = sceneProtocol.OnSend_R_QUICKMATCH_RANDOM_Q_JOIN(quickMatchMgr.MyTeamTID, data.TID, quickMatchMgr.myTeam.uniformTID, quickMatchMgr.myTeam.roster.GetMainRosterPlayers(), quickMatchMgr.myTeam.starter);
			// A successful join request moves the state to Random_Search; a failed one returns it
			// to Random.
			quickMatchMgr.state = ((!result.isOK) ? State.Random : State.Random_Search);
		}
	}

	public void OnRequestExerciseMatch(int userUID)
	{
	}

	public void OnDestroyMatch()
	{
		// The state falls back to the idle state of the mode before the destroy request is sent,
		// then the prepare panel redraws for that state.
		quickMatchMgr.state = quickMatchMgr.PlayMode == Mode.vsFriend ? State.Friend : State.Random;
		sceneProtocol.OnSend_R_MATCHROOM_DESTROY();
		quickMatchPrepareUI.RefreshActiveUI();
	}

	public void OnClickFriendMatch()
	{
		if (new FriendInviteBoxUI.SetInfo() is FriendInviteBoxUI.SetInfo friendInviteBoxUISetInfo)
		{
			friendInviteBoxUISetInfo.Reset();
			friendInviteBoxUISetInfo.inviteType = FriendInviteBoxUI.InviteType.QuickMatch;
			friendInviteBoxUISetInfo.curMainTab = FriendInviteBoxUI.MainTab.Friend;
			FriendInviteBoxUI.Open(friendInviteBoxUISetInfo);
		}
	}

	public void OnClickRandomCancel()
	{
		sceneProtocol.OnSend_R_QUICKMATCH_RANDOM_Q_CANCEL();
	}

	private void OnSwapPlayer(Roster teamRoster, int srcUID, RosterType srcRoster, int dstUID, RosterType dstRoster)
	{
		// A successful swap closes the change panel. A failed one closes it with isCancel false
		// and shows message 990126.
		if (teamRoster.SwapPlayer(srcUID, srcRoster, dstUID, dstRoster))
		{
			LineupChangeUI.Close();
		}
		else
		{
			LineupChangeUI.Close(isCancel: false);
			MessageBoxUI.Open(MsgType.Ok, 990126);
		}
	}

	private void OnSwapPosition(Roster teamRoster, int srcUID, RosterType srcRoster, int dstUID, RosterType dstRoster)
	{
		// Only swaps between two lineup slots are tried. Any other pair, or a failed swap, leaves
		// the change panel open.
		if (srcRoster == RosterType.Lineup && dstRoster == RosterType.Lineup && teamRoster.SwapPosition(srcUID, dstUID))
		{
			LineupChangeUI.Close();
		}
	}

	public void OnAddBookmark(int teamTID)
	{
		// Sends an add request only for a team not already bookmarked locally, which avoids
		// duplicate requests. OnDelBookmark likewise sends a remove only for a team that is
		// bookmarked.
		if (!quickMatchMgr.IsBookmarkID(teamTID))
		{
			sceneProtocol.OnSend_R_QUICKMATCH_FAVORITTEAM_ADD(teamTID);
		}
	}

	public void OnDelBookmark(int teamTID)
	{
		if (quickMatchMgr.IsBookmarkID(teamTID))
		{
			sceneProtocol.OnSend_R_QUICKMATCH_FAVORITTEAM_REMOVE(teamTID);
		}
	}

	public void ApplyBookmark()
	{
		quickMatchPrepareUI.ApplyBookmarkList();
		// The team info panel is refreshed only when it exists and is active.
		TeamInformationUI tii = MainUI.GetUI<TeamInformationUI>(UI.TeamInfoUI);
		if (null != tii && tii.isActive)
		{
			tii.ApplyBookmark();
		}
	}

	public void OnSettingApply()
	{
		// Turns the rule into an inning count: Inning1 gives 1, Inning4 gives 4, Inning9 gives 9
		// and TieBreaking gives 0. Any other rule keeps 255.
		byte b = 255;
		switch (quickMatchMgr.PlayRuleType)
		{
		case PlayRuleType.Inning1:
			b = 1;
			break;
		case PlayRuleType.Inning4:
			b = 4;
			break;
		case PlayRuleType.Inning9:
			b = 9;
			break;
		case PlayRuleType.TieBreaking:
			b = 0;
			break;
		}
		InactiveQuickMatchSettingUI();
		quickMatchPrepareUI.ApplySetting();
		// Only the home side of a friend room in the lineup-change state sends the game settings,
		// with stadium, weather and time taken from the manager.
		if (quickMatchMgr.state == State.Friend_ChangeLineup && quickMatchMgr.MyTeamField == FieldType.Home)
		{
			sceneProtocol.OnSend_R_MATCHROOM_GAME_CHANGE(b, quickMatchMgr.matchDataMgr.setInfo.stadiumTID, quickMatchMgr.WeatherTID, quickMatchMgr.TimeTID);
		}
	}

	public void OnUniformApply()
	{
		InactiveQuickMatchUniformUI();
		// Uniform changes are sent only while inside a room's lineup-change state; otherwise they
		// stay local.
		if (quickMatchMgr.state == State.Random_ChangeLineup || quickMatchMgr.state == State.Friend_ChangeLineup)
		{
			sceneProtocol.OnSend_R_MATCHROOM_USER_CHANGE(quickMatchMgr.MyTeamTID, (quickMatchMgr.MyTeamTID != 0) ? quickMatchMgr.myTeam.uniformTID : 0, (quickMatchMgr.MyTeamTID != 0) ? quickMatchMgr.myTeam.roster.GetMainRosterPlayers() : new List<PlayerBase>(), (quickMatchMgr.MyTeamTID == 0) ? 0 : quickMatchMgr.myTeam.starter);
		}
	}

	private void OnSelectTeam(int teamTID)
	{
		// A pick for my side also reapplies the schedule, which can set the opponent and field
		// when PlayMode is 0, and non-zero modes then send the change to the room.
		if (bMyTeamChoose)
		{
			quickMatchMgr.MyTeamTID = teamTID;
			ApplyScheduleTeam();
			if (quickMatchMgr.PlayMode != 0)
			{
				OnChangeLineup();
			}
		}
		else
		{
			quickMatchMgr.OpponentTeamTID = teamTID;
		}
		// The stadium is recomputed for the new pairing before returning to the prepare screen.
		OnClickChangeField();
		ActiveUI(UIType.Prepare);
	}

	private void OnClickChangeField()
	{
		// The stadium follows the home team. With no team of my own but an opponent, it is the
		// opponent's. With both teams set, it is that of whichever team is home, so if my team 3
		// is Away against opponent 8, team 8's stadium is used. With my team only, it is mine.
		// With neither team, nothing changes.
		bool flag = false;
		if (quickMatchMgr.MyTeamTID <= 0)
		{
			if (quickMatchMgr.OpponentTeamTID > 0)
			{
				flag = true;
				quickMatchMgr.StadiumTID = Manage.Utility.GetStadiumTIDFromTeamTID(quickMatchMgr.OpponentTeamTID);
			}
		}
		else
		{
			flag = true;
			if (quickMatchMgr.OpponentTeamTID > 0)
			{
				quickMatchMgr.StadiumTID = Manage.Utility.GetStadiumTIDFromTeamTID((quickMatchMgr.MyTeamField != FieldType.Home) ? quickMatchMgr.OpponentTeamTID : quickMatchMgr.MyTeamTID);
			}
			else
			{
				quickMatchMgr.StadiumTID = Manage.Utility.GetStadiumTIDFromTeamTID(quickMatchMgr.MyTeamTID);
			}
		}
		if (flag)
		{
			quickMatchPrepareUI.ApplySetting();
			// OnSettingApply also sends the settings when a friend room's home side is changing
			// its lineup.
			OnSettingApply();
		}
	}

	public void OnClickViewTeamInfo(int teamTID)
	{
		TeamInformationUI teamInformationUI = TeamInformationUI.Open(teamTID);
		teamInformationUI.onClickFormationView = OnClickFormationView;
		// Selecting a team from this info panel goes through OnSelectTeam, which uses whatever
		// bMyTeamChoose the last picker opener set.
		teamInformationUI.onClickSelectTeam = OnSelectTeam;
		teamInformationUI.onAddBookmark = OnAddBookmark;
		teamInformationUI.onDelBookmark = OnDelBookmark;
	}

	public void OnStartMatch()
	{
		Debug.LogWarning("=========== OnStartMatch ===========");
		SetActiveAll(isActive: false);
		if (onStartMatch != null)
		{
			onStartMatch();
		}
	}

	public void OnClickFormationView(int teamTID)
	{
		Roster roster = null;
		if (roster == null)
		{
			// Builds a quick match roster for the given team ID so its formation can be shown.
			RosterFactory.BuildRoster_QuickMatch(ref roster, teamTID);
		}
		LineupBoxUI.SetInfo setInfo = LineupBoxUI.setInfo;
		setInfo.Reset();
		setInfo.activePage = LineupBoxUI.Page.Formation;
		setInfo.teamTID = teamTID;
		setInfo.teamRoster = roster;
		setInfo.isManageView = true;
		setInfo.isSecondView = true;
		setInfo.isManageStorageTab = false;
		setInfo.isManageInvenTab = false;
		setInfo.isDetailBoxTab = false;
		setInfo.isSeconds = false;
		LineupBoxUI.Open(setInfo);
	}

	private void OnClickBookMark(int teamTID)
	{
		// Flips the bookmark in the manager only; no request is sent to the server.
		if (quickMatchMgr.IsBookmarkID(teamTID))
		{
			quickMatchMgr.DelBookmarkID(teamTID);
		}
		else
		{
			quickMatchMgr.AddBookmarkID(teamTID);
		}
	}

	public bool OnResult()
	{
		// Returns false only when the result panel is missing. Missing score data is logged and
		// returns true without showing anything.
		if (null == matchResultUI)
		{
			return false;
		}
		Match.GameResult gameResult = Singleton<QuickMatchManager>.Inst.matchDataMgr.gameResult;
		if (gameResult == null || gameResult.gameScore == null)
		{
			Debug.LogError(" 결과 에러 : 스코어 정보가 없습니다. ");
			return true;
		}
		// The result data is set before the screen switches, and the timer starts only after the
		// panel is visible.
		matchResultUI.SetResult(Singleton<QuickMatchManager>.Inst.matchDataMgr);
		ActiveUI(UIType.MatchResult);
		matchResultUI.SetTimer();
		return true;
	}

	public void OnRematch()
	{
		MissionGuideUI.Active();
		// Against the computer, a rematch simply returns to preparation. Other modes open a
		// request dialog.
		if (quickMatchMgr.PlayMode == Mode.vsCom)
		{
			ActiveUI(UIType.Prepare);
		}
		else if (quickMatchMgr.PlayMode == Mode.vsUser)
		{
			QuickMatchRequestUI.OpenToRequest(delegate(QuickMatchRequestUI.AnswerID id)
			{
				if (id == QuickMatchRequestUI.AnswerID.Ok)
				{
					PlayTypeSettingData data2 = PlayTypeSettingTBL.GetData(quickMatchMgr.PlayRuleType);
					if (data2 != null)
					{
						// OK invites the same opponent again with type 1, using the current rule's
						// play type and opGameIndex.
						Singleton<DataGlobalProtocol>.Inst.OnSend_R_QUICKMATCH_EXERCISE_INVITE(1, data2.TID, quickMatchMgr.opGameIndex, 1);
					}
				}
				else if (id == QuickMatchRequestUI.AnswerID.Cancel)
				{
					// Cancel sends a deny only while the dialog is still in its Request state,
					// then always closes it.
					if (QuickMatchRequestUI.GetState() == QuickMatchRequestUI.UIState.Request)
					{
						Singleton<DataGlobalProtocol>.Inst.OnSend_R_QUICKMATCH_EXERCISE_INVITE_DENY();
					}
					QuickMatchRequestUI.Close();
				}
			});
		}
		else
		{
			QuickMatchRequestUI.OpenToRequest(delegate(QuickMatchRequestUI.AnswerID id)
			{
				if (id == QuickMatchRequestUI.AnswerID.Ok)
				{
					// Friend rematches always use the Inning4 play type and invite type 2,
					// whatever rule was played before.
					PlayTypeSettingData data = PlayTypeSettingTBL.GetData(PlayRuleType.Inning4);
					if (data != null)
					{
						Singleton<DataGlobalProtocol>.Inst.OnSend_R_QUICKMATCH_EXERCISE_INVITE(2, data.TID, quickMatchMgr.opGameIndex, 1);
					}
				}
				else if (id == QuickMatchRequestUI.AnswerID.Cancel)
				{
					if (QuickMatchRequestUI.GetState() == QuickMatchRequestUI.UIState.Request)
					{
						Singleton<DataGlobalProtocol>.Inst.OnSend_R_QUICKMATCH_EXERCISE_INVITE_DENY();
					}
					QuickMatchRequestUI.Close();
				}
			});
		}
		Debug.LogWarning("Rematch");
	}

	public void OnNewMatch()
	{
		ApplyScheduleTeam();
		// Clears both ready flags and the opponent and puts my team on the home side, then sets
		// the idle state of the mode before showing preparation.
		quickMatchMgr.isMyReady = false;
		quickMatchMgr.isOpponentReady = false;
		quickMatchMgr.OpponentTeamTID = 0;
		quickMatchMgr.MyTeamField = FieldType.Home;
		switch (quickMatchMgr.PlayMode)
		{
		case Mode.vsCom:
			quickMatchMgr.MyTeamField = FieldType.Home;
			quickMatchMgr.state = State.AI;
			break;
		case Mode.vsUser:
			quickMatchMgr.state = State.Random;
			break;
		case Mode.vsFriend:
			quickMatchMgr.state = State.Friend;
			break;
		}
		MissionGuideUI.Active();
		ActiveUI(UIType.Prepare);
	}

	public void OnSelectSP(PlayerBase pb)
	{
		// The pick goes to my team or the opponent's according to bMyTeamChoose. A null team, or
		// choosing the current starter again, does nothing.
		Team team = (!bMyTeamChoose) ? quickMatchMgr.opTeam : quickMatchMgr.myTeam;
		if (team != null && team.starter != pb.pitcherIndex)
		{
			team.starter = pb.pitcherIndex;
			MessageBoxUI.Open(MsgType.Ok, 920173);
			if (quickMatchMgr.PlayMode == Mode.vsCom)
			{
				// Against the computer the change only refreshes the panel; other modes send my
				// team's current data to the room.
				RefreshPrepareUI();
			}
			else
			{
				sceneProtocol.OnSend_R_MATCHROOM_USER_CHANGE(quickMatchMgr.MyTeamTID, (quickMatchMgr.MyTeamTID != 0) ? quickMatchMgr.myTeam.uniformTID : 0, (quickMatchMgr.MyTeamTID != 0) ? quickMatchMgr.myTeam.roster.GetMainRosterPlayers() : new List<PlayerBase>(), (quickMatchMgr.MyTeamTID == 0) ? 0 : quickMatchMgr.myTeam.starter);
			}
		}
	}

	public void OnBack()
	{
		// Prepare goes back to mode selection, and the team picker and result screens go back to
		// preparation. Any other value, including ModeSelect, loads the main menu.
		switch (currUI)
		{
		case UIType.Prepare:
			ActiveUI(UIType.ModeSelect);
			break;
		case UIType.TeamChoose:
			ActiveUI(UIType.Prepare);
			break;
		case UIType.MatchResult:
			ActiveUI(UIType.Prepare);
			break;
		default:
			AppScene.Load(SceneType.MainMenuScene);
			break;
		}
		Debug.LogWarning("OnBack");
	}
}
