using Net;
using UnityEngine;

//-- Desc : what no scene takes: the receivers a scene's protocol gives back on Destroy, and its switch's default.
//          The server's pushes that can come in any scene (broadcasts, notifications, auction results, a match found, a friend's
//          invitation) and the replies to the boxes the top bar opens in any scene are applied here;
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

			// the boxes the top bar opens over any scene: the user's info, name and mastery, mail and inventory, friends, the shop and its card
			// packs, the missions (and the growth mission's progress); a friend's match invitation
			case PROTOCOL_TYPE.A_ACCOUNT_GAMEINFO:
			case PROTOCOL_TYPE.A_ACCOUNT_EQUIP_EMBLEM:
			case PROTOCOL_TYPE.A_ACCOUNT_EQUIP_SKIN:
			case PROTOCOL_TYPE.A_ACCOUNT_PLAYPATTERN_LEAGUE:
			case PROTOCOL_TYPE.A_ACCOUNT_PLAYPATTERN_MYCLUB:
			case PROTOCOL_TYPE.A_ACCOUNT_PLAYPATTERN_QUICKMATCH:	UserInfoBoxUI.OnRecvMessage(type, reader); break;
			case PROTOCOL_TYPE.A_ACCOUNT_NAMECHECK:
			case PROTOCOL_TYPE.A_ACCOUNT_CHANGE_NAME:				UserNameChangeBoxUI.OnRecvMessage(type, reader); break;
			case PROTOCOL_TYPE.A_MAILITEM_LIST:
			case PROTOCOL_TYPE.A_MAILITEM_RECV:
			case PROTOCOL_TYPE.A_MAILITEM_DELETE:
			case PROTOCOL_TYPE.A_INVENTORY_ITEM_USE:
			case PROTOCOL_TYPE.A_INVENTORY_ITEM_DELETE:				MailInvenBoxUI.OnRecvMessage(type, reader); break;
			case PROTOCOL_TYPE.A_FRIEND_INFO:
			case PROTOCOL_TYPE.A_FRIEND_LIST:
			case PROTOCOL_TYPE.A_FRIEND_SEARCH:
			case PROTOCOL_TYPE.A_FRIEND_REQUEST_RECV_LIST:
			case PROTOCOL_TYPE.A_FRIEND_REQUEST_RECV_CONFIRM:
			case PROTOCOL_TYPE.A_FRIEND_REQUEST_RECV_DENY:
			case PROTOCOL_TYPE.A_FRIEND_REQUEST_SEND_LIST:
			case PROTOCOL_TYPE.A_FRIEND_REQUEST_SEND:
			case PROTOCOL_TYPE.A_FRIEND_REQUEST_SEND_CANCEL:
			case PROTOCOL_TYPE.A_FRIEND_GIFT_SEND:
			case PROTOCOL_TYPE.A_FRIEND_GIFT_RECV_REWARD:
			case PROTOCOL_TYPE.A_FRIEND_REMOVE:						FriendBoxUI.OnRecvMessage(type, reader); break;
			case PROTOCOL_TYPE.A_QUICKMATCH_EXERCISE_INVITE:
			case PROTOCOL_TYPE.A_QUICKMATCH_EXERCISE_ANSWER:
			case PROTOCOL_TYPE.E_QUICKMATCH_EXERCISE_INVITE:
			case PROTOCOL_TYPE.E_QUICKMATCH_EXERCISE_INVITE_DENY:	FriendInviteBoxUI.OnRecvMessage(type, reader); break;
			case PROTOCOL_TYPE.A_SHOP_LIST:
			case PROTOCOL_TYPE.A_SHOP_ELEMENT:
			case PROTOCOL_TYPE.A_SHOP_BUY:
			case PROTOCOL_TYPE.E_CARDPACK_OPEN:						ShopBoxUI.OnRecvMessage(type, reader); break;
			case PROTOCOL_TYPE.A_ACCOUNT_PLAYBOARD_MASTERY:
			case PROTOCOL_TYPE.A_ACCOUNT_MASTERY_LEVELUP:
			case PROTOCOL_TYPE.A_MASTERY_PAGE_RESET:				MasteryEffectBoxUI.OnRecvMessage(type, reader); break;
			case PROTOCOL_TYPE.A_MISSION_DAILY_INFO:
			case PROTOCOL_TYPE.A_MISSION_DAILY_RECV_REWARD:
			case PROTOCOL_TYPE.A_MISSION_DAILY_RECV_RESET:
			case PROTOCOL_TYPE.A_MISSION_ACHIEVEMENT_INFO:
			case PROTOCOL_TYPE.A_MISSION_ACHIEVEMENT_REWARD:
			case PROTOCOL_TYPE.A_MISSION_GROW_REWARD:
			case PROTOCOL_TYPE.E_PROGRESS_MISSION_GROW:				MissionBoxUI.OnRecvMessage(type, reader); break;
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
