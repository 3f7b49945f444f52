using Net;
using UnityEngine;

//-- Desc : what no scene takes: the receivers a scene's protocol gives back on Destroy, and its switch's default.
//          The server's pushes that can come in any scene (broadcasts, notifications, auction results, a match found, a quick match invitation) are applied here;
//          anything else is logged and dropped, with the lock of its request released so that the request can be sent again.
public static class GlobalProtocol
{
	public static void OnRecvMessage(PROTOCOL_TYPE type, PacketRead reader)
	{
		switch (type)
		{
			case PROTOCOL_TYPE.E_BROADCAST_MESSAGE:			GProtocol.OnRecv_E_BROADCAST_MESSAGE(reader); break;
			case PROTOCOL_TYPE.E_BROADCAST_NOTICE:			GProtocol.OnRecv_E_BROADCAST_NOTICE(reader); break;
			case PROTOCOL_TYPE.E_GAMENOTI_UPDATE:			GProtocol.OnRecv_E_GAMENOTI_UPDATE(reader); break;
			case PROTOCOL_TYPE.E_AUCTION_SOLD_FAIL:			GProtocol.OnRecv_E_AUCTION_SOLD_FAIL(reader); break;
			case PROTOCOL_TYPE.E_AUCTION_BID_SUCCESSFUL:	GProtocol.OnRecv_E_AUCTION_BID_SUCCESSFUL(reader); break;
			case PROTOCOL_TYPE.E_AUCTION_BID_FAIL:			GProtocol.OnRecv_E_AUCTION_BID_FAIL(reader); break;
			case PROTOCOL_TYPE.E_MATCH_MATCHING:			GProtocol.OnRecv_E_MATCH_MATCHING(reader, out _); break;
			case PROTOCOL_TYPE.E_QUICKMATCH_EXERCISE_INVITE:		OnRecv_E_QUICKMATCH_EXERCISE_INVITE(reader); break;
			case PROTOCOL_TYPE.E_QUICKMATCH_EXERCISE_INVITE_DENY:	GProtocol.OnRecv_E_QUICKMATCH_EXERCISE_INVITE_DENY(reader); AlarmBoxUI.Close(false); break;
			case PROTOCOL_TYPE.A_QUICKMATCH_EXERCISE_ANSWER:		GProtocol.OnRecv_A_QUICKMATCH_EXERCISE_ANSWER(reader); break;
			default:
				Unhandled(type.ToString());
				UnlockRequest(typeof(PROTOCOL_TYPE), type.ToString());
				break;
		}
	}

	public static void OnRecvMessageAx(PROTOCOL_TYPE_AX type, PacketRead reader)
	{
		Unhandled(type.ToString());
		UnlockRequest(typeof(PROTOCOL_TYPE_AX), type.ToString());
	}

	public static void OnRecvMessageChx(PROTOCOL_TYPE_CHX type, PacketRead reader)
	{
		Unhandled(type.ToString());
		UnlockRequest(typeof(PROTOCOL_TYPE_CHX), type.ToString());
	}

	//-- a friend invites the user to a quick match: the alarm box asks, the answer goes back (agreed, E_MATCH_MATCHING follows);
	//   the invitation's kind and rule are kept for the answer
	static void OnRecv_E_QUICKMATCH_EXERCISE_INVITE(PacketRead reader)
	{
		byte matchQType, modeType;
		int playTypeTID;
		string sendUserName;
		GProtocol.OnRecv_E_QUICKMATCH_EXERCISE_INVITE(reader, out matchQType, out playTypeTID, out sendUserName, out modeType);
		Singleton<QuickMatchManager>.Inst.SetMatchQType(matchQType, playTypeTID);
		AlarmBoxUI.OnFriendInvite(sendUserName, Manage.Utility.GetString(920063), id =>
			Singleton<DataGlobalProtocol>.Inst.OnSend_R_QUICKMATCH_EXERCISE_ANSWER((byte)(AlarmBox.ButtonID.Ok == id ? 1 : 0), 0));
	}

	static void Unhandled(string name)
	{
		Debug.LogWarningFormat("[ Global ] RECV Packet >> {0} : no handler in this scene", name);
	}

	//-- a reply A_X that nobody reads still ends the wait of its request R_X
	static void UnlockRequest(System.Type family, string name)
	{
		if (!name.StartsWith("A_"))
			return;
		string request = "R_" + name.Substring(2);
		if (!System.Enum.IsDefined(family, request))
			return;
		object value = System.Enum.Parse(family, request);
		if (value is PROTOCOL_TYPE)				Packet.Unlock((PROTOCOL_TYPE)value);
		else if (value is PROTOCOL_TYPE_AX)		Packet.Unlock((PROTOCOL_TYPE_AX)value);
		else if (value is PROTOCOL_TYPE_CHX)	Packet.Unlock((PROTOCOL_TYPE_CHX)value);
	}
}
