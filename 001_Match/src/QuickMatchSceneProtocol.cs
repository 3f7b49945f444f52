using System.Collections.Generic;
using UnityEngine;
using Net;

// NOTE :
//	퀵매치씬 프로토콜
public class QuickMatchSceneProtocol : IProtocol
{
	//
	public QuickMatchScene scene { get; private set; }
	public QuickMatchSceneUI sceneUI { get { return (null != scene) ? scene.sceneUI : null; } }
	private NetworkManager netMgr { get { return Singleton<NetworkManager>.Inst; } }

	public void Destroy()
	{
		netMgr.RegistRecvCallback(GlobalProtocol.OnRecvMessage);
		netMgr.RegistRecvCallback(GlobalProtocol.OnRecvMessageAx);
	}

	public bool Initialize(IScene obj)
	{
		this.scene = obj as QuickMatchScene;
		if (null == this.scene)
			return false;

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

			default:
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

			default:
				GlobalProtocol.OnRecvMessageAx(type, reader);
				break;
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
		return Net.GProtocol.OnSend_R_QUICKMATCH_RANDOM_Q_JOIN(teamTID, playTypeSettingTID, uniformTID, lstData, pitcherOrder);
	}

	private void OnRecv_A_QUICKMATCH_RANDOM_Q_JOIN(PacketRead reader)
	{
		var result = Net.GProtocol.OnRecv_A_QUICKMATCH_RANDOM_Q_JOIN(reader);
		if (result.isOK && null != sceneUI)
		{
			sceneUI.OnMatchingRandom();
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

	//---------------------------------------------------------------
	// 컴퓨터 경기.
	public Result OnSend_N_QUICKMATCH_AI_MATCH_START()
	{
		return Net.GProtocol.OnSend_N_QUICKMATCH_AI_MATCH_START();
	}

	public Result OnSend_R_QUICKMATCH_AI_MATCH_END()
	{
		return Net.GProtocol.OnSend_R_QUICKMATCH_AI_MATCH_END();
	}

	private void OnRecv_A_QUICKMATCH_AI_MATCH_END(PacketRead reader)
	{
		Net.GProtocol.OnRecv_A_QUICKMATCH_AI_MATCH_END(reader);
	}

	public Result OnSend_N_MATCH_STATUS(Match.MatchStatus status)
	{
		return Net.GProtocol.OnSend_N_MATCH_STATUS(status);
	}

	//---------------------------------------------------------------
	// 매치룸 (랜덤 / 친구 경기).
	public Result OnSend_R_MATCHROOM_HOME_AWAY_CHANGE()
	{
		return Net.GProtocol.OnSend_R_MATCHROOM_HOME_AWAY_CHANGE();
	}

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
