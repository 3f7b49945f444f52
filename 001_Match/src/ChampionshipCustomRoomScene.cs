/*
 * Runs the championship custom-room sub-scene. On entry it shows the room UI, connects the UI's
 * callbacks to handlers here, and asks the championship server for room info. Most handlers either
 * send a request through sceneProtocol or open a popup. Two RefreshUI entries (3 and 1) both call
 * RefershAction, and Exit removes them by the same numbers before it sends a scene-out notice and
 * hides the UI. Each Execute tick checks whether joining has expired. When it has, the scene
 * latches isExpireTime and sends the user back.
 */
using Manage;
using Lorrotix.UI;
using UnityEngine;
using Net;

public class ChampionshipCustomRoomScene : ChampionshipSubScene, IScene
{
	private NetworkManager netMgr
	{
		get { return Singleton<NetworkManager>.Inst; }
	}


	/// <summary>
	/// 서브 씬 UI
	/// </summary>
	public ChampionshipCustomRoomSceneUI subSceneUI { get; private set; }


	/// <summary>
	/// 제한시간 만료
	/// </summary>
	public bool isExpireTime { get; set; }


	public ChampionshipCustomRoomScene(ChampionshipScene _scene, ChampionshipSubScene.Type _type, bool bRootScene, bool bBackScene)
		: base(_scene, _type, bRootScene, bBackScene)
	{
	}


	public override void Enter()
	{
		base.Enter();
		Initialize();

		// Exit removes these entries by the numbers 3 and 1, so the registrations here and the
		// removals there must stay paired.
		RefreshUI.Add(RefershAction, 3);
		RefreshUI.Add(RefershAction, 1);
	}


	public override void Execute()
	{
		// Once the latch is set, base.Execute is skipped as well. This keeps the expiry message
		// from opening again on later ticks.
		if (isExpireTime == true)
			return;

		base.Execute();

		// 대회방 가입 제한 만료 체크
		bool isJoin = champMgr.customMode.isJoinRoom;
		bool isPlay = champMgr.customMode.roomInfo.isPlaying;
		ExpireTimer blockTimer = champMgr.customMode.roomInfo.joinBlockTimer;
		// This check never sends back a user who has already joined, and it never fires while the
		// room is playing.
		if (isJoin == false && isPlay == false && blockTimer.isExpire == true)
		{
			isExpireTime = true;
			// For a user who has not joined, Back switches to the CustomLobby sub-scene.
			MessageBoxUI.Open(MsgType.Ok, (msgID) =>
			{
				Back();
			}, Utility.GetString(950106));
		}
	}


	public override void Exit()
	{
		RefreshUI.Remove(3);
		RefreshUI.Remove(1);

		// The scene-out notice is sent only while the championship connection is up.
		if (netMgr.IsConnected(SERVER_TYPE.CHAMPSERVER) == true)
			sceneProtocol.OnSend_N_CHAMP_SCENE_OUT();

		if (subSceneUI != null)
		{
			sceneUI.InactiveSubSceneUI<ChampionshipCustomRoomSceneUI>(ChampionshipSceneUI.UIType.CustomRoom);
			subSceneUI = null;
		}

		base.Exit();
	}


	/// <summary>
	/// Joined users go to the main menu and everyone else goes to the custom lobby. The method
	/// returns true in both cases.
	/// </summary>
	public override bool Back()
	{
		if (champMgr.customMode.isJoinRoom == true)
			AppScene.Load(SceneType.MainMenuScene, true);
		else
			scene.ChangeSubScene(ChampionshipSubScene.Type.CustomLobby, false);

		return true;
	}


	public override void Adjust()
	{
		base.Adjust();
	}


	public bool OnBack()
	{
		return false;
	}


	public bool OnMove(int subScene, int subTab)
	{
		return false;
	}


	//-----------------------------------[ Function :: Sub scene 초기화 함수 영역 ]-----------------------------------//
	private bool Initialize()
	{
		// If activation returns null, no callbacks are wired, and Exit skips the deactivation.
		subSceneUI = sceneUI.ActiveSubSceneUI<ChampionshipCustomRoomSceneUI>(ChampionshipSceneUI.UIType.CustomRoom, false);
		if (null != subSceneUI)
		{
			subSceneUI.onJoinMember = this.OnJoinMember;
			subSceneUI.onUserDetail = this.OnUserDetail;
			subSceneUI.onDetailRewardPopup = this.OnDetailRewardPopup;
			subSceneUI.onRuleView = this.OnDetailRulePopup;
			subSceneUI.onLineupPopup = this.OnLineupPopup;
			subSceneUI.onSchedule = this.OnSchedule;
			subSceneUI.onUserInvite = this.OnUserInvite;
			subSceneUI.onCheatTool = this.OnCheatTool;
			subSceneUI.onMatchStart = this.OnMatchStart;
			subSceneUI.onForceStart = this.OnForceStart;
		}

		MainTopUI.Active(950097);

		// When connected, room info is requested and the UI is not applied here. When not
		// connected, a user who has not joined sees the cached room state. A user who is joined
		// but not connected gets neither.
		if (Singleton<NetworkManager>.Inst.IsConnected(SERVER_TYPE.CHAMPSERVER) == true)
		{
			OnSendRoomInfo();
		}
		else if (champMgr.customMode.isJoinRoom == false)
		{
			// If the round timer has already expired, Execute is skipped from the very first tick.
			isExpireTime = champMgr.customMode.roomInfo.roundTimer.isExpire;
			subSceneUI.SetActive(true);
			subSceneUI.Apply();
		}

		return true;
	}


	//-----------------------------------[ Function :: Sub scene에서 구현해야할 함수 영역 ]-----------------------------------//
	private void OnJoinMember(int roomID)
	{
		sceneProtocol.OnSend_R_CHAMP_JOIN(roomID);
	}

	private void OnUserDetail(int accountID, int divisionNo)
	{
		// Only accountID is sent; divisionNo is ignored.
		sceneProtocol.OnSend_R_VERSUS_USER_LINEUP(accountID);
	}

	private void OnDetailRewardPopup()
	{
		scene.OnDetailReward();
	}

	void OnDetailRulePopup()
	{
		// The help box times come from the option table row selected by the room's inning option
		// ID.
		ChampionshipInningOptionData optionTable = ChampionshipInningOptionTBL.GetData(champMgr.customMode.roomInfo.roomSetInfo.inningOptionTID);
		ChampionshipCustomHelpBoxUI.SetInfo setInfo = new ChampionshipCustomHelpBoxUI.SetInfo();
		setInfo.maxTime = optionTable.intervalTime;
		setInfo.shutdownTime = optionTable.shutdownTime;
		setInfo.singlePlayTime = optionTable.singlePlayTime;
		setInfo.currentPageType = ChampionshipCustomHelpBoxUI.PageType.BaseRule;
		ChampionshipCustomHelpBoxUI.Open(setInfo);
	}

	private void OnLineupPopup()
	{
		scene.OnLineupPopup();
	}

	private void OnSwapPlayer(Roster roster, int srcUID, RosterType srcRoster, int dstUID, RosterType dstRoster)
	{
		scene.OnSwapPlayer(roster, srcUID, srcRoster, dstUID, dstRoster);
	}

	private void OnSchedule()
	{
		// If GetSetInfo returns null, the callbacks are not attached, but Open is still called
		// with that null.
		ChampionshipCustomScheduleBoxUI.SetInfo setInfo = ChampionshipCustomScheduleBoxUI.GetSetInfo();
		if (setInfo != null)
		{
			setInfo.Reset();
			setInfo.onLineupView = this.OnLineupPopup;
			setInfo.onRewardView = this.OnDetailRewardPopup;
			setInfo.onRuleView = this.OnDetailRulePopup;
		}
		ChampionshipCustomScheduleBoxUI.Open(setInfo);
	}

	private void OnMatchStart(bool isReady)
	{
		// The match is looked up by the user's seed number in the current round.
		Championship.RoundMatch match = champMgr.customMode.schedule.FindUserMatch(champMgr.customMode.userInfo.seedNo, champMgr.customMode.curRoundNo);
		if (match == null)
		{
			Debug.LogError("!!---- ERROR ----!!");
			Debug.Break();
			return;
		}

		// The ready flag is cleared on every path, including End and a cancelled continue.
		champMgr.customMode.userInfo.isReady = false;
		// Wait sends a start request. Playing asks for confirmation, then sends a continue
		// request. End only shows a message.
		switch (match.matchState)
		{
			case Championship.MatchState.Wait:
				sceneProtocol.OnSend_R_CHAMP_MATCH_START(isReady);
				break;

			case Championship.MatchState.Playing:
				MessageBoxUI.Open(MsgType.OkCancel, (msgID) =>
				{
					if (msgID == MsgID.Cancel)
						return;
					sceneProtocol.OnSend_R_CHAMP_MATCH_CONTINUE(isReady);
				}, Utility.GetStringFormat(950074), Utility.GetStringFormat(950073));
				break;

			case Championship.MatchState.End:
				MessageBoxUI.Open(MsgType.Ok, 950075);
				break;
		}
	}

	private void OnForceStart()
	{
		// This uses the same rule the UI uses to enable the force-start button.
		if (champMgr.customMode.roomInfo.memberCount < champMgr.customMode.roomInfo.minMemberCount)
		{
			MessageBoxUI.Open(MsgType.Ok, 950135);
			return;
		}

		sceneProtocol.OnSend_R_CHAMP_STARTTIME_REDUCTION();
	}

	public void OnCheatTool()
	{
		ChampionshipCustomCheatBoxUI.Open();
	}

	public void OnUserInvite()
	{
		FriendInviteBoxUI.SetInfo setInfo = new FriendInviteBoxUI.SetInfo();
		setInfo.curMainTab = FriendInviteBoxUI.MainTab.Friend;
		setInfo.inviteType = FriendInviteBoxUI.InviteType.Championship;
		FriendInviteBoxUI.Open(setInfo);
	}

	/// <summary>
	/// Joined users get fresh server data, and the UI is applied when it arrives. Everyone else
	/// just redraws from local state.
	/// </summary>
	private void RefershAction()
	{
		if (this.champMgr.customMode.isJoinRoom == true)
		{
			OnSendRoomInfo();
		}
		else
		{
			subSceneUI.Refresh();
		}
	}

	public void OnSendRoomInfo()
	{
		if (Singleton<NetworkManager>.Inst.IsConnected(SERVER_TYPE.CHAMPSERVER) == true)
			sceneProtocol.OnSend_R_CHAMP_INFO();
	}
}
