/*
 * Routes the quick-match scene's network traffic. Initialize binds the protocol to a
 * QuickMatchScene and registers its two receive handlers with the network manager, and Destroy
 * registers the GlobalProtocol handlers again. Each OnSend_ method forwards to Net.GProtocol and
 * returns its Result. Each OnRecv_ method lets Net.GProtocol read the packet, then refreshes the
 * scene UI or changes the QuickMatchManager state. Packet types this class does not list fall
 * through to GlobalProtocol, and answers usually refresh the UI only on success while events
 * refresh without a result check.
 */
using System.Collections.Generic;
using UnityEngine;
using Net;

// NOTE :
//	퀵매치씬 프로토콜
public class QuickMatchSceneProtocol : IProtocol
{
	//
	public QuickMatchScene scene { get; private set; }
	/// <summary>
	/// Null whenever the protocol has no scene, so the UI refreshes below check it first.
	/// </summary>
	public QuickMatchSceneUI sceneUI { get { return (null != scene) ? scene.sceneUI : null; } }
	private NetworkManager netMgr { get { return Singleton<NetworkManager>.Inst; } }

	/// <summary>
	/// Registers GlobalProtocol's two handlers with the network manager as the scene's protocol is
	/// torn down; this is the counterpart of the registration in Initialize.
	/// </summary>
	public void Destroy()
	{
		netMgr.RegistRecvCallback(GlobalProtocol.OnRecvMessage);
		netMgr.RegistRecvCallback(GlobalProtocol.OnRecvMessageAx);
	}

	public bool Initialize(IScene obj)
	{
		// Fails without registering anything when the scene is not a QuickMatchScene, leaving the
		// scene reference null.
		this.scene = obj as QuickMatchScene;
		if (null == this.scene)
			return false;

		// Both handlers are needed because packet types come in two enums, PROTOCOL_TYPE and
		// PROTOCOL_TYPE_AX, and each enum has its own callback.
		this.netMgr.RegistRecvCallback(this.OnRecvMessage);
		this.netMgr.RegistRecvCallback(this.OnRecvMessageAx);
		return true;
	}

	public void OnRecvMessage(Net.PROTOCOL_TYPE type, PacketRead reader)
	{
		Debug.LogFormat("[ QuickMatch ] RECV Packet >> {0} !!", type.ToString());
		switch (type)
		{
			case Net.PROTOCOL_TYPE.A_QUICKMATCH_RECORD:				OnRecv_A_QUICKMATCH_RECORD(reader);				break;
			case Net.PROTOCOL_TYPE.A_QUICKMATCH_STATISTICS:			OnRecv_A_QUICKMATCH_STATISTICS(reader);			break;
			case Net.PROTOCOL_TYPE.A_QUICKMATCH_FAVORITTEAM_ADD:	OnRecv_A_QUICKMATCH_FAVORITTEAM_ADD(reader);	break;
			case Net.PROTOCOL_TYPE.A_QUICKMATCH_FAVORITTEAM_REMOVE:	OnRecv_A_QUICKMATCH_FAVORITTEAM_REMOVE(reader);	break;
			case Net.PROTOCOL_TYPE.A_QUICKMATCH_RANDOM_Q_JOIN:		OnRecv_A_QUICKMATCH_RANDOM_Q_JOIN(reader);		break;
			case Net.PROTOCOL_TYPE.A_QUICKMATCH_RANDOM_Q_CANCEL:	OnRecv_A_QUICKMATCH_RANDOM_Q_CANCEL(reader);	break;
			case Net.PROTOCOL_TYPE.A_QUICKMATCH_AI_MATCH_END:		OnRecv_A_QUICKMATCH_AI_MATCH_END(reader);		break;
			case Net.PROTOCOL_TYPE.A_QUICKMATCH_INFO:				OnRecv_A_QUICKMATCH_INFO(reader);				break;
			case Net.PROTOCOL_TYPE.A_QUICKMATCH_MAININFO:			OnRecv_A_QUICKMATCH_MAININFO(reader);			break;
			case Net.PROTOCOL_TYPE.E_QUICKMATCH_RAMDOM_Q_CANCEL:	OnRecv_E_QUICKMATCH_RAMDOM_Q_CANCEL(reader);	break;
			case Net.PROTOCOL_TYPE.E_MATCH_MATCHING:				OnRecv_E_MATCH_MATCHING(reader);				break;
			case Net.PROTOCOL_TYPE.A_QUICKMATCH_EXERCISE_INVITE:	OnRecv_A_QUICKMATCH_EXERCISE_INVITE(reader);	break;
			// The invite-deny answer is handled entirely by Net.GProtocol, with no follow-up in
			// the scene.
			case Net.PROTOCOL_TYPE.A_QUICKMATCH_EXERCISE_INVITE_DENY:	Net.GProtocol.OnRecv_A_QUICKMATCH_EXERCISE_INVITE_DENY(reader);	break;
			case Net.PROTOCOL_TYPE.E_QUICKMATCH_EXERCISE_ANSWER:	OnRecv_E_QUICKMATCH_EXERCISE_ANSWER(reader);	break;

			default:
				// Anything not listed above is passed on, so global messages keep working while
				// this scene is active.
				GlobalProtocol.OnRecvMessage(type, reader);
				break;
		}
	}

	public void OnRecvMessageAx(Net.PROTOCOL_TYPE_AX type, PacketRead reader)
	{
		Debug.LogFormat("[ QuickMatch ] RECV Packet Ax >> {0} !!", type.ToString());
		switch (type)
		{
			case Net.PROTOCOL_TYPE_AX.A_MATCHROOM_HOME_AWAY_CHANGE:	OnRecv_A_MATCHROOM_HOME_AWAY_CHANGE(reader);	break;
			case Net.PROTOCOL_TYPE_AX.A_MATCHROOM_USER_CHANGE:		OnRecv_A_MATCHROOM_USER_CHANGE(reader);			break;
			case Net.PROTOCOL_TYPE_AX.A_MATCHROOM_GAME_CHANGE:		OnRecv_A_MATCHROOM_GAME_CHANGE(reader);			break;
			case Net.PROTOCOL_TYPE_AX.A_MATCHROOM_READY:			OnRecv_A_MATCHROOM_READY(reader);				break;
			case Net.PROTOCOL_TYPE_AX.A_MATCHROOM_DESTROY:			OnRecv_A_MATCHROOM_DESTROY(reader);				break;
			case Net.PROTOCOL_TYPE_AX.A_USER_JOIN:					Net.GProtocol.OnRecv_A_USER_JOIN(reader);		break;
			case Net.PROTOCOL_TYPE_AX.E_NETWORKMATCH_LOAD_USERLINEUP_DATA:	OnRecv_E_NETWORKMATCH_LOAD_USERLINEUP_DATA(reader);	break;
			case Net.PROTOCOL_TYPE_AX.A_NETWORKMATCH_LOAD_USERLINEUP_DATA:	Net.GProtocol.OnRecv_A_NETWORKMATCH_LOAD_USERLINEUP_DATA(reader);	break;
			case Net.PROTOCOL_TYPE_AX.E_NETOWRKMATCH_MATCH_ENTER:	OnRecv_E_NETOWRKMATCH_MATCH_ENTER(reader);		break;
			// For these room events the shared handler runs first and the prepare screen is
			// redrawn after it, in that order.
			case Net.PROTOCOL_TYPE_AX.E_MATCHROOM_HOME_AWAY_CHANGE:	Net.GProtocol.OnRecv_E_MATCHROOM_HOME_AWAY_CHANGE(reader);	RefreshPrepareUI();	break;
			case Net.PROTOCOL_TYPE_AX.E_MATCHROOM_USER_CHANGE:		Net.GProtocol.OnRecv_E_MATCHROOM_USER_CHANGE(reader);		RefreshPrepareUI();	break;
			case Net.PROTOCOL_TYPE_AX.E_MATCHROOM_GAME_CHANGE:		OnRecv_E_MATCHROOM_GAME_CHANGE(reader);			break;
			case Net.PROTOCOL_TYPE_AX.E_MATCHROOM_EXPEL:			Net.GProtocol.OnRecv_E_MATCHROOM_EXPEL(reader);				RefreshPrepareUI();	break;
			case Net.PROTOCOL_TYPE_AX.E_MATCHROOM_DESTROY:			Net.GProtocol.OnRecv_E_MATCHROOM_DESTROY(reader);			RefreshPrepareUI();	break;
			// A ready event redraws only the ready state, not the whole prepare screen.
			case Net.PROTOCOL_TYPE_AX.E_MATCHROOM_READY:			Net.GProtocol.OnRecv_E_MATCHROOM_READY(reader);				if (null != sceneUI) sceneUI.ApplyReady();	break;
			case Net.PROTOCOL_TYPE_AX.E_MATCH_GAME_RESULT:			OnRecv_E_MATCH_GAME_RESULT(reader);				break;

			default:
				// Unlisted AX types go to the global AX handler.
				GlobalProtocol.OnRecvMessageAx(type, reader);
				break;
		}
	}

	/// <summary>
	/// Shared by the event handlers above; it does nothing when the scene has no UI.
	/// </summary>
	void RefreshPrepareUI()
	{
		if (null != sceneUI)
			sceneUI.RefreshPrepareUI();
	}

	//---------------------------------------------------------------
	// 퀵매치 정보 (로스터 기준일, 즐겨찾기 팀) / 팀 통계.
	public Result OnSend_R_QUICKMATCH_INFO()
	{
		return Net.GProtocol.OnSend_R_QUICKMATCH_INFO();
	}

	private void OnRecv_A_QUICKMATCH_INFO(PacketRead reader)
	{
		var result = Net.GProtocol.OnRecv_A_QUICKMATCH_INFO(reader);
		// Bookmarks are redrawn only on a successful answer; a failed answer leaves the screen as
		// it was.
		if (result.isOK && null != sceneUI)
		{
			sceneUI.ApplyBookmark();
		}
	}

	public Result OnSend_R_QUICKMATCH_MAININFO()
	{
		return Net.GProtocol.OnSend_R_QUICKMATCH_MAININFO();
	}

	private void OnRecv_A_QUICKMATCH_MAININFO(PacketRead reader)
	{
		var result = Net.GProtocol.OnRecv_A_QUICKMATCH_MAININFO(reader);
		// The main info answer and the statistics answer both redraw the mode-select screen, whose
		// Apply reads its numbers from the quick-match manager.
		if (result.isOK && null != sceneUI && null != sceneUI.quickMatchModeSelectUI)
		{
			sceneUI.quickMatchModeSelectUI.Apply();
		}
	}

	//---------------------------------------------------------------
	// 기록 / 통계 / 즐겨찾기.
	public Result OnSend_R_QUICKMATCH_RECORD(byte gameType, int page)
	{
		return Net.GProtocol.OnSend_R_QUICKMATCH_RECORD(gameType, page);
	}

	private void OnRecv_A_QUICKMATCH_RECORD(PacketRead reader)
	{
		var result = Net.GProtocol.OnRecv_A_QUICKMATCH_RECORD(reader);
		if (result.isOK && null != sceneUI)
		{
			UIUtil.SetActive(sceneUI.recordUI, true);
			sceneUI.OnApplyRecord();
		}
	}

	public Result OnSend_R_QUICKMATCH_STATISTICS()
	{
		return Net.GProtocol.OnSend_R_QUICKMATCH_STATISTICS();
	}

	private void OnRecv_A_QUICKMATCH_STATISTICS(PacketRead reader)
	{
		// The statistics answer is read through GProtocol's OnSend_A_QUICKMATCH_STATISTICS, and on
		// success it redraws the same mode-select screen as the main info answer.
		var result = Net.GProtocol.OnSend_A_QUICKMATCH_STATISTICS(reader);
		if (result.isOK && null != sceneUI && null != sceneUI.quickMatchModeSelectUI)
		{
			sceneUI.quickMatchModeSelectUI.Apply();
		}
	}

	public Result OnSend_R_QUICKMATCH_FAVORITTEAM_ADD(int teamTID)
	{
		return Net.GProtocol.OnSend_R_QUICKMATCH_FAVORITTEAM_ADD(teamTID);
	}

	private void OnRecv_A_QUICKMATCH_FAVORITTEAM_ADD(PacketRead reader)
	{
		var result = Net.GProtocol.OnRecv_A_QUICKMATCH_FAVORITTEAM_ADD(reader);
		// Adding and removing a favorite team both end in the same bookmark redraw as the info
		// answer.
		if (result.isOK && null != sceneUI)
		{
			sceneUI.ApplyBookmark();
		}
	}

	public Result OnSend_R_QUICKMATCH_FAVORITTEAM_REMOVE(int teamTID)
	{
		return Net.GProtocol.OnSend_R_QUICKMATCH_FAVORITTEAM_REMOVE(teamTID);
	}

	private void OnRecv_A_QUICKMATCH_FAVORITTEAM_REMOVE(PacketRead reader)
	{
		var result = Net.GProtocol.OnRecv_A_QUICKMATCH_FAVORITTEAM_REMOVE(reader);
		if (result.isOK && null != sceneUI)
		{
			sceneUI.ApplyBookmark();
		}
	}

	//---------------------------------------------------------------
	// 랜덤 매치 대기열.
	public Result OnSend_R_QUICKMATCH_RANDOM_Q_JOIN(int teamTID, int playTypeSettingTID, int uniformTID, List<PlayerBase> lstData, int pitcherOrder)
	{
		// lstData and pitcherOrder are passed through unchanged; this class does not check the
		// lineup.
		return Net.GProtocol.OnSend_R_QUICKMATCH_RANDOM_Q_JOIN(teamTID, playTypeSettingTID, uniformTID, lstData, pitcherOrder);
	}

	private void OnRecv_A_QUICKMATCH_RANDOM_Q_JOIN(PacketRead reader)
	{
		var result = Net.GProtocol.OnRecv_A_QUICKMATCH_RANDOM_Q_JOIN(reader);
		// Joining the queue redraws the prepare screen only on success, and RefreshPrepareUI also
		// skips the redraw when there is no scene UI.
		if (result.isOK)
		{
			RefreshPrepareUI();
		}
	}

	public Result OnSend_R_QUICKMATCH_RANDOM_Q_CANCEL()
	{
		return Net.GProtocol.OnSend_R_QUICKMATCH_RANDOM_Q_CANCEL();
	}

	private void OnRecv_A_QUICKMATCH_RANDOM_Q_CANCEL(PacketRead reader)
	{
		var result = Net.GProtocol.OnRecv_A_QUICKMATCH_RANDOM_Q_CANCEL(reader);
		if (result.isOK && null != sceneUI)
		{
			sceneUI.RefreshPrepareUI();
		}
	}

	/// <summary>
	/// The cancel event redraws without a result check, unlike the answer to a requested cancel
	/// above.
	/// </summary>
	private void OnRecv_E_QUICKMATCH_RAMDOM_Q_CANCEL(PacketRead reader)
	{
		Net.GProtocol.OnRecv_E_QUICKMATCH_RAMDOM_Q_CANCEL(reader);
		RefreshPrepareUI();
	}

	// 상대를 찾음 : 매치 서버에 접속하고 (R_USER_JOIN 은 접속 뒤), 받은 경기 번호를 이번 경기에 씀.
	private void OnRecv_E_MATCH_MATCHING(PacketRead reader)
	{
		int matchID;
		Net.GProtocol.OnRecv_E_MATCH_MATCHING(reader, out matchID);
		QuickMatchManager.Inst.SetupReserveGameNum();
	}

	//---------------------------------------------------------------
	// 친선전 초대 (보낸 쪽).
	private void OnRecv_A_QUICKMATCH_EXERCISE_INVITE(PacketRead reader)
	{
		QuickMatchInvite inviteData;
		var result = Net.GProtocol.OnRecv_A_QUICKMATCH_EXERCISE_INVITE(reader, out inviteData);
		QuickMatchManager quickMatchMgr = QuickMatchManager.Inst;
		// On failure the pending request popup is closed and an OK-only message box shows the
		// result's message. On success the state moves to Friend_Invite only from Friend, so any
		// other state is left as it is.
		if (!result.isOK)
		{
			QuickMatchRequestUI.Close();
			MessageBoxUI.Open(MsgType.Ok, null, result.GetMessage(), Manage.Utility.GetString(900085));
		}
		else if (quickMatchMgr.state == QuickMatch.State.Friend)
		{
			quickMatchMgr.state = QuickMatch.State.Friend_Invite;
			RefreshPrepareUI();
		}
	}

	// 초대받은 쪽의 답 : 수락이면 E_MATCH_MATCHING 이 옴, 거절이면 초대 전으로.
	private void OnRecv_E_QUICKMATCH_EXERCISE_ANSWER(PacketRead reader)
	{
		bool agree;
		byte denyType;
		Net.GProtocol.OnRecv_E_QUICKMATCH_EXERCISE_ANSWER(reader, out agree, out denyType);
		QuickMatchManager quickMatchMgr = QuickMatchManager.Inst;
		// isAgree is stored as a byte, 1 for accept and 0 for refuse, before the branch, so both
		// outcomes record it.
		quickMatchMgr.friendVersusInfo.isAgree = (byte)(agree ? 1 : 0);
		// On accept nothing else happens here; the request popup is not closed by this handler.
		if (agree)
			return;

		QuickMatchRequestUI.Close();
		// Only a pending invite is rolled back to Friend; any other state is kept, and the prepare
		// screen is redrawn either way.
		if (quickMatchMgr.state == QuickMatch.State.Friend_Invite)
			quickMatchMgr.state = QuickMatch.State.Friend;
		RefreshPrepareUI();
	}

	//---------------------------------------------------------------
	// 컴퓨터 경기.
	public Result OnSend_N_QUICKMATCH_AI_MATCH_START()
	{
		// N_ sends such as the AI match start and the match status have no matching receive case
		// in this class.
		return Net.GProtocol.OnSend_N_QUICKMATCH_AI_MATCH_START();
	}

	public Result OnSend_R_QUICKMATCH_AI_MATCH_END()
	{
		return Net.GProtocol.OnSend_R_QUICKMATCH_AI_MATCH_END();
	}

	private void OnRecv_A_QUICKMATCH_AI_MATCH_END(PacketRead reader)
	{
		// The AI match end answer is read by Net.GProtocol, with no UI refresh here.
		Net.GProtocol.OnRecv_A_QUICKMATCH_AI_MATCH_END(reader);
	}

	public Result OnSend_N_MATCH_STATUS(Match.MatchStatus status)
	{
		return Net.GProtocol.OnSend_N_MATCH_STATUS(status);
	}

	//---------------------------------------------------------------
	// 매치 서버 : 경기 라인업, 매치룸 입장, 경기 결과.
	private void OnRecv_E_NETWORKMATCH_LOAD_USERLINEUP_DATA(PacketRead reader)
	{
		Net.GProtocol.OnRecv_E_NETWORKMATCH_LOAD_USERLINEUP_DATA(reader);
		QuickMatch.Team myTeam = QuickMatchManager.Inst.myTeam;
		// Replies to the lineup request right after reading it, using the manager's myTeam for the
		// team TID, the starter, the uniform and the main roster players.
		Net.GProtocol.OnSend_R_NETWORKMATCH_LOAD_USERLINEUP_DATA(myTeam.teamTID, myTeam.starter, myTeam.uniformTID, myTeam.roster.GetMainRosterPlayers());
	}

	private void OnRecv_E_NETOWRKMATCH_MATCH_ENTER(PacketRead reader)
	{
		Net.GProtocol.OnRecv_E_NETOWRKMATCH_MATCH_ENTER(reader);
		QuickMatchManager quickMatchMgr = QuickMatchManager.Inst;
		// vsUser moves to Random_ChangeLineup; every other mode moves to Friend_ChangeLineup.
		quickMatchMgr.state = (quickMatchMgr.PlayMode == QuickMatch.Mode.vsUser) ? QuickMatch.State.Random_ChangeLineup : QuickMatch.State.Friend_ChangeLineup;
		if (null != sceneUI)
			sceneUI.OnMatchingRandom();
	}

	private void OnRecv_E_MATCHROOM_GAME_CHANGE(PacketRead reader)
	{
		int playTypeTID, stadiumTID, weatherOptionTID, timeOptionTID;
		Net.GProtocol.OnRecv_E_MATCHROOM_GAME_CHANGE(reader, out playTypeTID, out stadiumTID, out weatherOptionTID, out timeOptionTID);
		QuickMatchManager quickMatchMgr = QuickMatchManager.Inst;
		// All four room settings from the event are stored in the manager first, so ApplySetting
		// runs only after every value is set.
		quickMatchMgr.SetPlayType(playTypeTID);
		quickMatchMgr.StadiumTID = stadiumTID;
		quickMatchMgr.SetWeatherType(weatherOptionTID);
		quickMatchMgr.SetTimeType(timeOptionTID);
		if (null != sceneUI)
			sceneUI.quickMatchPrepareUI.ApplySetting();
	}

	// 온라인 경기의 결과 (경기가 끝나고 씬에 돌아와 기다리던 것).
	private void OnRecv_E_MATCH_GAME_RESULT(PacketRead reader)
	{
		Net.GProtocol.OnRecv_E_MATCH_GAME_RESULT(reader);
		// The scene status is reset to None before the result screen opens.
		QuickMatchManager.Inst.OnStatus(QuickMatchScene.Status.None);
		if (null != sceneUI)
			sceneUI.OnResult();
	}

	//---------------------------------------------------------------
	// 매치룸 (랜덤 / 친구 경기).
	public Result OnSend_R_MATCHROOM_HOME_AWAY_CHANGE()
	{
		return Net.GProtocol.OnSend_R_MATCHROOM_HOME_AWAY_CHANGE();
	}

	/// <summary>
	/// The room answers for home/away swap, user change, game change and destroy each redraw the
	/// prepare screen only when the result is OK; the ready answer redraws just the ready state.
	/// </summary>
	private void OnRecv_A_MATCHROOM_HOME_AWAY_CHANGE(PacketRead reader)
	{
		var result = Net.GProtocol.OnRecv_A_MATCHROOM_HOME_AWAY_CHANGE(reader);
		if (result.isOK && null != sceneUI)
		{
			sceneUI.RefreshPrepareUI();
		}
	}

	public Result OnSend_R_MATCHROOM_USER_CHANGE(int teamTID, int uniformTID, List<PlayerBase> lstData, int starter)
	{
		return Net.GProtocol.OnSend_R_MATCHROOM_USER_CHANGE(teamTID, uniformTID, lstData, starter);
	}

	private void OnRecv_A_MATCHROOM_USER_CHANGE(PacketRead reader)
	{
		var result = Net.GProtocol.OnRecv_A_MATCHROOM_USER_CHANGE(reader);
		if (result.isOK && null != sceneUI)
		{
			sceneUI.RefreshPrepareUI();
		}
	}

	public Result OnSend_R_MATCHROOM_GAME_CHANGE(byte gameTypeInning, int stadiumTID, int weatherOptionTID, int timeOptionTID)
	{
		return Net.GProtocol.OnSend_R_MATCHROOM_GAME_CHANGE(gameTypeInning, stadiumTID, weatherOptionTID, timeOptionTID);
	}

	private void OnRecv_A_MATCHROOM_GAME_CHANGE(PacketRead reader)
	{
		var result = Net.GProtocol.OnRecv_A_MATCHROOM_GAME_CHANGE(reader);
		if (result.isOK && null != sceneUI)
		{
			sceneUI.RefreshPrepareUI();
		}
	}

	public Result OnSend_R_MATCHROOM_READY(byte isReady)
	{
		return Net.GProtocol.OnSend_R_MATCHROOM_READY(isReady);
	}

	private void OnRecv_A_MATCHROOM_READY(PacketRead reader)
	{
		var result = Net.GProtocol.OnRecv_A_MATCHROOM_READY(reader);
		if (result.isOK && null != sceneUI)
		{
			sceneUI.ApplyReady();
		}
	}

	public Result OnSend_R_MATCHROOM_DESTROY()
	{
		return Net.GProtocol.OnSend_R_MATCHROOM_DESTROY();
	}

	private void OnRecv_A_MATCHROOM_DESTROY(PacketRead reader)
	{
		var result = Net.GProtocol.OnRecv_A_MATCHROOM_DESTROY(reader);
		if (result.isOK && null != sceneUI)
		{
			sceneUI.RefreshPrepareUI();
		}
	}
}
