/*
 * Routes server responses for the club scene to whatever shows them. Initialize casts the owning
 * scene and registers both receive handlers with the NetworkManager singleton, and Destroy
 * registers GlobalProtocol's handlers with it. Each packet is parsed by a GProtocol or box OnRecv
 * method, and Check shows a failed Result in a message box. On success, a sub-scene is notified
 * only if it is the one currently shown. Team-management and auction packets go straight to static
 * handlers of the boxes and scene that display them, and any type not listed falls through to
 * GlobalProtocol.
 */
using System.Collections.Generic;
using UnityEngine;
using Net;

// NOTE :
//	마이클럽씬 프로토콜 : 클럽 / 대전 / 시즌의 응답을 GProtocol 에 넘기고, 그 결과를 지금 서브씬에 알린다
public class MyClubSceneProtocol : IProtocol
{
	/// <summary>
	/// Set by Initialize. Stays null when Initialize was given a scene that is not a MyClubScene.
	/// </summary>
	public MyClubScene scene { get; private set; }
	/// <summary>
	/// Read from the singleton on every access; no reference is kept.
	/// </summary>
	private NetworkManager netMgr { get { return Singleton<NetworkManager>.Inst; } }

	/// <summary>
	/// Registers the GlobalProtocol handlers with the network manager, so packets stop depending on
	/// this scene's handlers once the scene is torn down.
	/// </summary>
	public void Destroy()
	{
		netMgr.RegistRecvCallback(GlobalProtocol.OnRecvMessage);
		netMgr.RegistRecvCallback(GlobalProtocol.OnRecvMessageAx);
	}

	public bool Initialize(IScene obj)
	{
		// The "as" cast gives null for any other scene type. Initialize then returns false without
		// registering either handler.
		this.scene = obj as MyClubScene;
		if (null == this.scene)
			return false;

		this.netMgr.RegistRecvCallback(this.OnRecvMessage);
		this.netMgr.RegistRecvCallback(this.OnRecvMessageAx);
		return true;
	}

	//-- 지금 서브씬 (다른 서브씬이면 null)
	T Current<T>() where T : MyClubSubScene
	{
		// Yields null when the scene or its manager is missing, or when the shown sub-scene is not
		// a T. A response that arrives after the user left that sub-scene is still parsed, but
		// nothing on screen is updated.
		return (null != scene && null != scene.sceneMgr) ? scene.sceneMgr.currentObject as T : null;
	}

	//-- 실패한 응답은 메시지로 알린다
	static bool Check(Result result)
	{
		// Shows the result's message only on failure, with string 900085 as the button text.
		// Callers chain their follow-up on the returned isOK.
		if (!result.isOK)
			MessageBoxUI.Open(MsgType.Ok, null, result.GetMessage(), Manage.Utility.GetString(900085));
		return result.isOK;
	}

	/// <summary>
	/// Each of the club and season info responses runs through here. OnLoad is called once per
	/// successful response, and only while the load sub-scene is current.
	/// </summary>
	void Load(Result result)
	{
		MyClubLoadScene load = Current<MyClubLoadScene>();
		if (Check(result) && null != load)
			load.OnLoad();
	}

	public void OnRecvMessage(PROTOCOL_TYPE type, PacketRead reader)
	{
		Debug.LogFormat("[ MyClub ] RECV Packet >> {0} !!", type.ToString());

		// Looked up once before the switch. When the other sub-scene is shown, each is null, and
		// the season and versus cases skip their notification.
		MyClubSeasonScene season = Current<MyClubSeasonScene>();
		MyClubVersusScene versus = Current<MyClubVersusScene>();
		// Shared by the versus cases: lobby info and match history fill it by ref, and record
		// total fills it by out.
		byte versusType = 0;
		switch (type)
		{
			// 클럽
			case PROTOCOL_TYPE.A_MYCLUB_INFO:					Load(GProtocol.OnRecv_A_MYCLUB_INFO(reader)); break;
			case PROTOCOL_TYPE.A_MYCLUB_CREATE:
				if (Check(GProtocol.OnRecv_A_MYCLUB_CREATE(reader)))
					scene.ChangeSubScene(MyClubScene.Type.Load, true);
				break;
			case PROTOCOL_TYPE.A_MYCLUB_MAININFO:
				// Current is evaluated twice; both calls read the same currentObject.
				if (Check(GProtocol.OnRecv_A_MYCLUB_MAININFO(reader)) && null != Current<MyClubHomeScene>())
					Current<MyClubHomeScene>().Refresh();
				break;

			// 팀 운영 : 응답을 받는 박스가 OnRecv_* 에 넘기고 보여준다 (편성, 2군, 선수 카드, 합성, 방출, 장비, 팀 정보 / 스카우트)
			case PROTOCOL_TYPE.A_MYCLUB_LINEUP_SWAP: case PROTOCOL_TYPE.A_MYCLUB_POSITION_SWAP: case PROTOCOL_TYPE.A_MYCLUB_LINEUP_REGIST_FROM_INVEN:
			case PROTOCOL_TYPE.A_MYCLUB_LINEUP_REGIST_FROM_FARM: case PROTOCOL_TYPE.A_MYCLUB_LINEUP_AUTOSETTING: case PROTOCOL_TYPE.A_MYCLUB_FARM_CHANGE:
			case PROTOCOL_TYPE.A_MYCLUB_INVENTORY_EXTEND: case PROTOCOL_TYPE.A_MYCLUB_FARM_EXTEND:		LineupBoxUI.OnRecvMessage(type, reader); break;
			case PROTOCOL_TYPE.A_MYCLUB_FARM_REGIST: case PROTOCOL_TYPE.A_MYCLUB_FARM_REGIST_CANCEL:	SecondLineupRegistUI.OnRecvMessage(type, reader); break;
			case PROTOCOL_TYPE.A_MYCLUB_CARD_LOCK:													PlayerDetailBoxUI.OnRecvMessage(type, reader); break;
			case PROTOCOL_TYPE.A_MYCLUB_CARD_EXPUP: case PROTOCOL_TYPE.A_MYCLUB_CARD_TRAINING:		PlayerDetailTrainingBoxUI.OnRecvMessage(type, reader); break;
			case PROTOCOL_TYPE.A_MYCLUB_CARD_UPGRADE:												PlayerDetailUpgradeBoxUI.OnRecvMessage(type, reader); break;
			case PROTOCOL_TYPE.A_MYCLUB_CARD_SKILL_LEVELUP:											TeamManageOptionSkillLevelUpBoxUI.OnRecvMessage(type, reader); break;
			case PROTOCOL_TYPE.A_MYCLUB_CARD_CONDITION_RECOVERY:									MyClubConditionUpBoxUI.OnRecvMessage(type, reader); break;
			case PROTOCOL_TYPE.A_MYCLUB_COMBINATE_INFO:												SmallCardListBoxUI.OnRecvMessage(type, reader); break;
			case PROTOCOL_TYPE.A_MYCLUB_COMBINATE: case PROTOCOL_TYPE.A_MYCLUB_COMBINATE_RETRY: case PROTOCOL_TYPE.A_MYCLUB_COMBINATE_RECRUIT:
																									TradeResultBoxUI.OnRecvMessage(type, reader); break;
			case PROTOCOL_TYPE.A_MYCLUB_CARD_CHANGE_TRAINING: case PROTOCOL_TYPE.A_MYCLUB_CARD_CHANGE_SKILLPOINT:
																									MatchExpBoxUI.OnRecvMessage(type, reader); break;
			case PROTOCOL_TYPE.A_MYCLUB_PATCH_EQUIP: case PROTOCOL_TYPE.A_MYCLUB_PATCH_UNEQUIP: case PROTOCOL_TYPE.A_MYCLUB_UNIFORM_EQUIP:
			case PROTOCOL_TYPE.A_MYCLUB_UNIFORM_UNEQUIP:											MyClubTeamManageEquipListBoxUI.OnRecvMessage(type, reader); break;
			case PROTOCOL_TYPE.A_MYCLUB_SCOUT_INFO: case PROTOCOL_TYPE.A_MYCLUB_SCOUT_SLOTEXTEND: case PROTOCOL_TYPE.A_MYCLUB_SCOUT_RECRUIT:
			case PROTOCOL_TYPE.A_MYCLUB_HEADCOACH_RECRUIT: case PROTOCOL_TYPE.A_MYCLUB_STAFF_RECRUIT:	TeamInfoUI.OnRecvMessage(type, reader); break;

			// 시즌 정보
			case PROTOCOL_TYPE.A_SEASON_PLAY_INFO:				Load(GProtocol.OnRecv_A_SEASON_PLAY_INFO(reader)); break;
			case PROTOCOL_TYPE.A_SEASON_INFO:					Load(GProtocol.OnRecv_A_SEASON_INFO(reader)); break;
			case PROTOCOL_TYPE.A_SEASON_INFO_TEAM:				Load(GProtocol.OnRecv_A_SEASON_INFO_TEAM(reader)); break;
			case PROTOCOL_TYPE.A_SEASON_INFO_RECORD:			Load(GProtocol.OnRecv_A_SEASON_INFO_RECORD(reader)); break;
			case PROTOCOL_TYPE.A_SEASON_INFO_ROUND:				Load(GProtocol.OnRecv_A_SEASON_INFO_ROUND(reader)); break;
			// A started season is shown by reloading the Season sub-scene rather than refreshing
			// the current one.
			case PROTOCOL_TYPE.A_SEASON_START:
				if (Check(GProtocol.OnRecv_A_SEASON_START(reader)))
					scene.Reload(MyClubScene.Type.Season);
				break;
			case PROTOCOL_TYPE.A_SEASON_DESTROY:
				if (Check(GProtocol.OnRecv_A_SEASON_DESTROY(reader)) && null != season)
					season.Refresh();
				break;
			case PROTOCOL_TYPE.A_SEASON_END:
				MyClubSeasonEndData endData;
				if (Check(GProtocol.OnRecv_A_SEASON_END(reader, out endData)) && null != season)
					season.OnSeasonEnd(endData);
				break;

			// 시즌 경기
			case PROTOCOL_TYPE.A_SEASON_MATCH_START:
				if (Check(GProtocol.OnRecv_A_SEASON_MATCH_START(reader)) && null != season)
					season.OnMatchStart();
				break;
			case PROTOCOL_TYPE.A_SEASON_MATCH_CONTINUE:
				Result resume = GProtocol.OnRecv_A_SEASON_MATCH_CONTINUE(reader);
				// The 1005 check comes before Check. That end case therefore jumps to Season_Game
				// without showing a failure message, and Season_Game's Enter then runs the
				// match-finish step.
				if (1005 == resume.client)														// the match had ended: its result is in
					scene.ChangeSubScene(MyClubScene.Type.Season_Game, true);
				else if (Check(resume) && null != season)
					season.OnMatchStart();
				break;
			case PROTOCOL_TYPE.A_SEASON_POSTSEASON_MATCH_START:
				if (Check(GProtocol.OnRecv_A_SEASON_POSTSEASON_MATCH_START(reader)) && null != season)
					season.OnMatchStart();
				break;
			case PROTOCOL_TYPE.A_SEASON_MATCH_END:
				if (Check(GProtocol.OnRecv_A_SEASON_MATCH_END(reader)) && null != season)
					season.OnMatchEnd();
				break;
			case PROTOCOL_TYPE.A_SEASON_POSTSEASON_MATCH_END:
				if (Check(GProtocol.OnRecv_A_SEASON_POSTSEASON_MATCH_END(reader)) && null != season)
					season.OnMatchEnd();
				break;

			// 시즌 진행 (정규 시즌 보상, 포스트시즌)
			case PROTOCOL_TYPE.A_SEASON_REWARD:
				LeagueSeason.SeriesType seriesType;
				// OnProgress(true) moves the schedule to the next series and round that the
				// response supplied.
				if (Check(GProtocol.OnRecv_A_SEASON_REWARD(reader, out seriesType)) && null != season)
					season.OnProgress(true);
				break;
			case PROTOCOL_TYPE.A_SEASON_POSTSEASON_INFO:
				// Passes false so the schedule stays on the current series. OnProgress re-runs it
				// now that the post-season data is valid, since an invalid post-season is what
				// made it send this request.
				if (Check(GProtocol.OnRecv_A_SEASON_POSTSEASON_INFO(reader)) && null != season)
					season.OnProgress(false);
				break;
			case PROTOCOL_TYPE.A_SEASON_POSTSEASON_SIMULATION:
				if (Check(GProtocol.OnRecv_A_SEASON_POSTSEASON_SIMULATION(reader)) && null != season)
					season.OnProgress(true);
				break;
			case PROTOCOL_TYPE.A_SEASON_POSTSEASON_REWARD:
				if (Check(GProtocol.OnRecv_A_SEASON_POSTSEASON_REWARD(reader)) && null != season)
					season.OnProgress(true);
				break;

			// 대전 로비 / 기록
			case PROTOCOL_TYPE.A_VERSUS_LOBBY_INFO:
				byte seasonUpdate = 0;
				bool isMatchContinue = false;
				// The byte flag becomes a bool: any non-zero seasonUpdate counts as true.
				if (Check(GProtocol.OnRecv_A_VERSUS_LOBBY_INFO(reader, ref versusType, ref seasonUpdate, ref isMatchContinue)) && null != versus)
					versus.OnLobbyInfo((MyClub.VersusType)versusType, 0 != seasonUpdate, isMatchContinue);
				break;
			case PROTOCOL_TYPE.A_VERSUS_RECORD_MATCH_HISTORY:
				if (Check(GProtocol.OnRecv_A_VERSUS_RECORD_MATCH_HISTORY(reader, ref versusType)))
					MyClubVersusRecordBoxUI.Refresh();
				break;
			case PROTOCOL_TYPE.A_VERSUS_RECORD_TOTAL:
				if (Check(GProtocol.OnRecv_A_VERSUS_RECORD_TOTAL(reader, out versusType)))
					MyClubVersusRecordBoxUI.Refresh();
				break;
			case PROTOCOL_TYPE.A_VERSUS_RECORD_TEAM:			Check(GProtocol.OnRecv_A_VERSUS_RECORD_TEAM(reader)); break;
			case PROTOCOL_TYPE.A_VERSUS_RECORD_PLAYER:			Check(GProtocol.OnRecv_A_VERSUS_RECORD_PLAYER(reader)); break;
			case PROTOCOL_TYPE.A_VERSUS_USER_TOP_RANK:
				int rankType, recordType, recordPoint, recordRanking;
				List<MyClub.VersusMatchTeam> rankers;
				if (Check(GProtocol.OnRecv_A_VERSUS_USER_TOP_RANK(reader, out rankType, out rankers, out recordType, out recordPoint, out recordRanking)))
					MyClubVersusUserRankBoxUI.Open(rankers, recordRanking, recordPoint);
				break;
			// An event packet: the reward box opens without a Check, whatever the parse returns.
			case PROTOCOL_TYPE.E_VERSUS_SEASON_REWARD:
				MyClubVersusSeasonReward reward;
				GProtocol.OnRecv_E_VERSUS_SEASON_REWARD(reader, out reward);
				MyClubVersusSeasonRewardBoxUI.Open(reward);
				break;

			// 대전 큐
			case PROTOCOL_TYPE.A_VERSUS_ACTION_Q_JOIN:
				if (Check(GProtocol.OnRecv_A_VERSUS_ACTION_Q_JOIN(reader)) && null != versus)
					versus.OnQueueJoin(MyClub.VersusType.Action);
				break;
			case PROTOCOL_TYPE.A_VERSUS_HIGHLIGHT_Q_JOIN:
				Result join = GProtocol.OnRecv_A_VERSUS_HIGHLIGHT_Q_JOIN(reader);
				// A successful response that carries the highlight matching-fail code is passed on
				// as VersusType.Max instead of Highlight.
				if (Check(join) && null != versus)
					versus.OnQueueJoin(ReturnCode.S_VERSUS_HIGHLIGHT_MATCHING_FAIL == join.returnCode ? MyClub.VersusType.Max : MyClub.VersusType.Highlight);
				break;
			case PROTOCOL_TYPE.A_VERSUS_Q_CANCEL:
				if (Check(GProtocol.OnRecv_A_VERSUS_Q_CANCEL(reader)))
					MyClubVersusMatchWaitingUI.Close();
				break;
			case PROTOCOL_TYPE.A_VERSUS_ACTION_Q_EXTEND:
				int extendGradeTID;
				Check(GProtocol.OnRecv_A_VERSUS_ACTION_Q_EXTEND(reader, out extendGradeTID));
				break;
			case PROTOCOL_TYPE.A_VERSUS_HIGHLIGHT_Q_EXTEND:		Check(GProtocol.OnRecv_A_VERSUS_HIGHLIGHT_Q_EXTEND(reader)); break;
			case PROTOCOL_TYPE.A_VERSUS_ACTION_Q_MATCH_CONTINUE:
				// The game number comes from MyClubManager's versus match data, not from this
				// packet.
				if (Check(GProtocol.OnRecv_A_VERSUS_ACTION_Q_MATCH_CONTINUE(reader)))
					OnMatchFound(Singleton<MyClubManager>.Inst.versus.matchDataMgr.setInfo.gameNo);
				break;
			case PROTOCOL_TYPE.A_VERSUS_HIGHLIGHT_MATCH_CONTINUE:
				if (Check(GProtocol.OnRecv_A_VERSUS_HIGHLIGHT_MATCH_CONTINUE(reader)) && null != versus)
					versus.OnMatchEnter();
				break;
			// Matching event: no Check. The parsed match id is used directly as the game number.
			case PROTOCOL_TYPE.E_MATCH_MATCHING:
				int matchID;
				GProtocol.OnRecv_E_MATCH_MATCHING(reader, out matchID);
				OnMatchFound(matchID);
				break;

			// 배치 고사
			case PROTOCOL_TYPE.A_VERSUS_PLACEMENT_MATCH_START:
				if (Check(GProtocol.OnRecv_A_VERSUS_PLACEMENT_MATCH_START(reader)) && null != versus)
					versus.OnPlacementMatchStart();
				break;
			case PROTOCOL_TYPE.A_VERSUS_PLACEMENT_MATCH_END:
				if (Check(GProtocol.OnRecv_A_VERSUS_PLACEMENT_MATCH_END(reader)) && null != versus)
					versus.OnPlacementMatchEnd();
				break;
			// Only parsed; no UI is opened or refreshed here.
			case PROTOCOL_TYPE.E_VERSUS_PLACEMENT_RESULT:		GProtocol.OnRecv_E_VERSUS_PLACEMENT_RESULT(reader); break;

			// 경매장
			case PROTOCOL_TYPE.A_AUCTION_REGIST_COUNT:
			case PROTOCOL_TYPE.A_AUCTION_DEFAULT_LIST:
			case PROTOCOL_TYPE.A_AUCTION_SEARCH:
			case PROTOCOL_TYPE.A_AUCTION_FAVORITE_SEARCH:
			case PROTOCOL_TYPE.A_AUCTION_FAVORITE_PLAYER_ADD:
			case PROTOCOL_TYPE.A_AUCTION_FAVORITE_PLAYER_REMOVE:
			case PROTOCOL_TYPE.A_AUCTION_RECV_HOT_ISSUE_PLAYER:
			case PROTOCOL_TYPE.A_AUCTION_REGIST_LIST:
			case PROTOCOL_TYPE.A_AUCTION_REGIST_INFO:
			case PROTOCOL_TYPE.A_AUCTION_REGIST:
			case PROTOCOL_TYPE.A_AUCTION_REGIST_CANCEL:
			case PROTOCOL_TYPE.A_AUCTION_GOODS_INFO:
			case PROTOCOL_TYPE.A_AUCTION_BID_LIST:
			case PROTOCOL_TYPE.A_AUCTION_BID:
			case PROTOCOL_TYPE.A_AUCTION_BUYOUT:
			case PROTOCOL_TYPE.A_AUCTION_RECV_SELLER:
			case PROTOCOL_TYPE.A_AUCTION_RECV_BIDDER:
			case PROTOCOL_TYPE.A_AUCTION_HISTORY_BUY:
			// The auction scene's static handler receives the current auction sub-scene, which is
			// null when another sub-scene is shown.
			case PROTOCOL_TYPE.A_AUCTION_HISTORY_REGIST:		MyClubAuctionRecruitScene.OnRecvMessage(type, reader, Current<MyClubAuctionRecruitScene>()); break;

			// Anything this scene does not handle is handed to the global handler, so shared
			// packets still work inside the club scene.
			default:
				GlobalProtocol.OnRecvMessage(type, reader);
				break;
		}
	}

	//-- 대전 상대를 찾았다 (매치 서버에 접속한다)
	static void OnMatchFound(int gameNo)
	{
		// Closes the queue-waiting screen before opening match making for the found game.
		MyClubVersusMatchWaitingUI.Close();
		MyClubVersusMatchMakingUI.Open(gameNo);
	}

	/// <summary>
	/// Same pattern for the second protocol enum, covering the match-server packets.
	/// </summary>
	public void OnRecvMessageAx(PROTOCOL_TYPE_AX type, PacketRead reader)
	{
		Debug.LogFormat("[ MyClub ] RECV Packet Ax >> {0} !!", type.ToString());
		switch (type)
		{
			// 대전 : 매치 서버의 경기방에 들어왔다, 경기의 결과
			case PROTOCOL_TYPE_AX.A_USER_JOIN:
				if (Check(GProtocol.OnRecv_A_USER_JOIN(reader)))
					MyClubVersusMatchMakingUI.OnJoin();
				break;
			// Parsed even when the versus sub-scene is not current; only the enter notification
			// depends on it.
			case PROTOCOL_TYPE_AX.E_NETOWRKMATCH_MATCH_ENTER:
				GProtocol.OnRecv_E_NETOWRKMATCH_MATCH_ENTER_MYCLUB(reader);
				if (null != Current<MyClubVersusScene>())
					Current<MyClubVersusScene>().OnMatchEnter();
				break;
			case PROTOCOL_TYPE_AX.E_MATCH_GAME_RESULT:
				MyClubVersusMatchResult matchResult;
				// The result is parsed into matchResult first, then handed to the versus sub-scene
				// if it is the one shown.
				GProtocol.OnRecv_E_MATCH_GAME_RESULT_MYCLUB(reader, out matchResult);
				if (null != Current<MyClubVersusScene>())
					Current<MyClubVersusScene>().OnMatchResult(matchResult);
				break;

			default:
				GlobalProtocol.OnRecvMessageAx(type, reader);
				break;
		}
	}
}
