/*
 * Client side of the friend and league protocol. Each OnSend_R method locks its protocol type,
 * shows the waiting UI and sends a packet. The matching OnRecv_A method unlocks the same type,
 * hides the waiting UI, reads a Result and parses the payload only when that Result is OK. Parsed
 * entries go into the shared friendMgr lists (friends, sent and received requests, search results,
 * recommendations) or into leagueMgr. OnRead_FRIEND_BASE decodes the account block that starts
 * every friend entry. Batch requests use one layout, a count byte followed by account ID and
 * division pairs, and the single-target senders write that same layout with a count of 1.
 */
using System.Collections.Generic;

namespace Net
{
    public static partial class GProtocol
    {
		//-------------------------------------------------------------------------------------------------------------
		// read base
		public static bool OnRead_FRIEND_BASE(PacketRead reader, FriendBase friendBase)
		{
			// Returns false only when friendBase is null, and reads nothing from the stream in
			// that case; every caller then stops and returns error 1001.
			if(friendBase == null)
			{
				return false;
			}

			int accountID		= reader.ReadInt32();		// 친구 ID
			byte division		= reader.ReadByte();		// 친구 ID division
			string accountName	= reader.ReadString();		// 닉네임
			int userExp			= reader.ReadInt32();		// 경험치
			int representTID	= reader.ReadInt32();		// 대표선수 TID
			long finalUseTime	= reader.ReadInt64();		// 마지막 접속 시간
			byte optionFlag		= reader.ReadByte();		// 0x00: 접속 X, 0x01: 기록 공개, 0x02: 클럽 기록(클럽 전용) 공개 0x03: 기록 + 클럽 기록 공개
			int teamTID			= reader.ReadInt32();		// 팀 TID

			// Values above 2 are clamped before SetFriendData: a flag of 3 is stored as 2, while
			// 0, 1 and 2 pass through unchanged.
			if(optionFlag > 2)
			{
				optionFlag = 2;
			}

			friendBase.SetAccountBase (accountID, division, accountName, finalUseTime, userExp);
			friendBase.SetFriendData (optionFlag, teamTID);

			return true;
		}

		//-------------------------------------------------------------------------------------------------------------
		public static Result OnSend_R_FRIEND_INFO(int popupType = 0)
		{
			// lock ui
			Packet.Lock (PROTOCOL_TYPE.R_FRIEND_INFO);

			// wating on
			WaitingUI.Active(true);

			// popupType is narrowed to one byte; the reply carries a popupType byte that
			// OnRecv_A_FRIEND_INFO hands back through its out parameter.
			var writer = netMgr.PacketEx(PROTOCOL_TYPE.R_FRIEND_INFO);
			writer.Serialize((byte)(popupType));

			// The lock and waiting UI set above are cleared only by the matching receive handler,
			// not here.
			if (!writer.SendPacketEx(false)) {
				return Result.Failed;
			}

			return Result.OK;
		}

		//-------------------------------------------------------------------------------------------------------------
		public static Result OnRecv_A_FRIEND_INFO(PacketRead reader, out int popupType)
		{
			// Stays 0 whenever the Result is not OK, because the payload is then not read.
			popupType = 0;
			// unlock ui
			Packet.Unlock (PROTOCOL_TYPE.R_FRIEND_INFO);

			// wating off
			WaitingUI.Active(false);

			// Consumes the status at the head of the packet; the payload fields follow it only
			// when isOK is true.
			Result recv = new Result(reader);

			if(recv.isOK)
			{
				// 데이터 갱신
				friendMgr.CleanUp ();

				// 검색모드 비활성
				friendMgr.SetSearchMode(false);

				popupType = reader.ReadByte();

				// 친구 리스트
				byte fCount = reader.ReadByte();
				// Full refresh: after CleanUp, four sections are read in order: friends, sent
				// requests, received requests, recommendations. The recommendation flags below
				// depend on the first three lists already being filled from this same packet.
				for(int i = 0; i < fCount; i++)
				{
					Friend friend = new Friend();
					if(!OnRead_FRIEND_BASE(reader, friend))
					{
						// On this error return, entries added so far stay in friendMgr and the
						// rest of the packet is left unread.
						return new Result((ushort)0, (ushort)1001);
					}

					// recvGiftReward and roomState are read but not stored; the reads must stay so
					// that remainTime and champIndex land on the right bytes.
					short sendGiftCount		= reader.ReadInt16();		// 보내기 선물 가능 횟수
					short recvGiftCount		= reader.ReadInt16();		// 받기 선물 가능 횟수
					byte sendGiftState		= reader.ReadByte();		// 0: 없음, 1: 보낼 수 없음, 2: 보낼 수 있음
					byte recvGiftState		= reader.ReadByte();		// 0: 없음, 1: 보낼 수 없음, 2: 받을 수 있음
					short recvGiftReward	= reader.ReadInt16();		// 선물 수령 보상
					byte recvReward			= reader.ReadByte();		// 0: 없음, 1: 오늘 보상 지급 완료, 2: 지급
					byte roomState			= reader.ReadByte();		// 0: 없음, 1: 참가 가능, 2: 참가 불가능
					int remainTime			= reader.ReadInt32();		// 남은 시간 0: 만료
					int champIndex			= reader.ReadInt32();		// 챔피언십 인덱스

					friend.SetGiftInfo(sendGiftCount, recvGiftCount);
					friend.SetSendGiftState(sendGiftState);
					friend.SetRecvGiftState(recvGiftState);
					friend.SetRecvRewardState(recvReward);

					// Of the two full-list handlers, only this one sets the invite timer;
					// OnRecv_A_FRIEND_LIST builds the same entries without it.
					friend.SetInviteTimer(friend.accountID);

					friend.remainTime = remainTime;
					friend.CalcState ();
					friend.SetChampIndex (champIndex);

					friendMgr.AddFriend (friend);
				}
				// Sorted once after the whole section is added, not on each insert.
				friendMgr.SortingFriend ();

				// 보낸 친구 요청 리스트
				byte sendCount = reader.ReadByte();
				for(int i = 0; i < sendCount; i++)
				{
					FriendBase friend = new FriendBase();
					if(!OnRead_FRIEND_BASE(reader, friend))
					{
						return new Result((ushort)0, (ushort)1001);
					}

					// Read so the next entry starts at the right field.
					int remainTime = reader.ReadInt32();			// 남은 시간 0: 만료

					friendMgr.AddReqSendFriend (friend);
				}

				// 받은 친구 요청 리스트
				byte recvCount = reader.ReadByte();
				for(int i = 0; i < recvCount; i++)
				{
					FriendBase friend = new FriendBase();
					if(!OnRead_FRIEND_BASE(reader, friend))
					{
						return new Result((ushort)0, (ushort)1001);
					}

					int remainTime = reader.ReadInt32();			// 남은 시간 0: 만료

					friendMgr.AddReqRecvFriend (friend);
				}

				byte rCount = reader.ReadByte();
				for(int i = 0; i < rCount; i++)
				{
					FriendSearch recommend = new FriendSearch();
					if(!OnRead_FRIEND_BASE(reader, recommend))
					{
						return new Result((ushort)0, (ushort)1001);
					}

					// Both checks run independently, so one entry can be flagged both as a friend
					// and as requested. Example: an account in reqSendList gets only the request
					// flag.
					if(friendMgr.FindFriend (recommend.accountID) != null)
					{
						recommend.SetFriendState (true);
					}

					if(friendMgr.FindReqRecvFriend (recommend.accountID) != null ||
						friendMgr.FindReqSendFriend (recommend.accountID) != null)
					{
						recommend.SetRequestState (true);
					}

					friendMgr.AddRecommendFriend (recommend);
				}
			}

			// A non-OK Result is returned as read, so callers see the server's code.
			return recv;
		}

		//-------------------------------------------------------------------------------------------------------------
		public static Result OnSend_R_FRIEND_LIST()
		{
			// lock ui
			Packet.Lock (PROTOCOL_TYPE.R_FRIEND_LIST);

			// wating on
			WaitingUI.Active(true);

			// This request carries no payload after the protocol type.
			var writer = netMgr.PacketEx(PROTOCOL_TYPE.R_FRIEND_LIST);

			if (!writer.SendPacketEx(false)) {
				return Result.Failed;
			}

			return Result.OK;
		}

		//-------------------------------------------------------------------------------------------------------------
		public static Result OnRecv_A_FRIEND_LIST(PacketRead reader)
		{
			// unlock ui
			Packet.Unlock (PROTOCOL_TYPE.R_FRIEND_LIST);

			// wating off
			WaitingUI.Active(false);

			Result recv = new Result(reader);

			if(recv.isOK)
			{
				// 데이터 갱신
				friendMgr.ClearFriends();

				// 검색모드 비활성
				friendMgr.SetSearchMode(false);

				// 친구 리스트
				byte fCount = reader.ReadByte();
				// Only the friend section is read and rebuilt here; this handler leaves the
				// request, search and recommendation lists untouched.
				for(int i = 0; i < fCount; i++)
				{
					Friend friend = new Friend();
					if(!OnRead_FRIEND_BASE(reader, friend))
					{
						return new Result((ushort)0, (ushort)1001);
					}

					// Same per-friend layout as in OnRecv_A_FRIEND_INFO; the unused fields must
					// still be read for alignment.
					short sendGiftCount		= reader.ReadInt16();		// 보내기 선물 가능 횟수
					short recvGiftCount		= reader.ReadInt16();		// 받기 선물 가능 횟수
					byte sendGiftState		= reader.ReadByte();		// 0: 없음, 1: 보낼 수 없음, 2: 보낼 수 있음
					byte recvGiftState		= reader.ReadByte();		// 0: 없음, 1: 보낼 수 없음, 2: 받을 수 있음
					short recvGiftReward	= reader.ReadInt16();		// 선물 수령 보상
					byte recvReward			= reader.ReadByte();		// 0: 없음, 1: 오늘 보상 지급 완료, 2: 지급
					byte roomState			= reader.ReadByte();		// 0: 없음, 1: 참가 가능, 2: 참가 불가능
					int remainTime			= reader.ReadInt32();		// 남은 시간 0: 만료
					int champIndex			= reader.ReadInt32();		// 챔피언십 인덱스

					friend.SetGiftInfo(sendGiftCount, recvGiftCount);
					friend.SetSendGiftState(sendGiftState);
					friend.SetRecvGiftState(recvGiftState);
					friend.SetRecvRewardState(recvReward);

					friend.remainTime = remainTime;
					friend.CalcState ();
					friend.SetChampIndex (champIndex);

					friendMgr.AddFriend (friend);
				}
				// Re-sorted once after the rebuild.
				friendMgr.SortingFriend ();
			}

			return recv;
		}

		//-------------------------------------------------------------------------------------------------------------
		public static Result OnSend_R_FRIEND_REQUEST_RECV_LIST()
		{
			// lock ui
			Packet.Lock (PROTOCOL_TYPE.R_FRIEND_REQUEST_RECV_LIST);

			// wating on
			WaitingUI.Active(true);

			var writer = netMgr.PacketEx (PROTOCOL_TYPE.R_FRIEND_REQUEST_RECV_LIST);

			if (!writer.SendPacketEx(false)) {
				return Result.Failed;
			}

			return Result.OK;
		}

		//-------------------------------------------------------------------------------------------------------------
		public static Result OnRecv_A_FRIEND_REQUEST_RECV_LIST(PacketRead reader)
		{
			// unlock ui
			Packet.Unlock (PROTOCOL_TYPE.R_FRIEND_REQUEST_RECV_LIST);

			// wating off
			WaitingUI.Active(false);

			Result recv = new Result(reader);

			if(recv.isOK)
			{
				// 데이터 갱신
				friendMgr.ClearReqRecv ();

				// 받은 친구 요청 리스트
				byte recvCount = reader.ReadByte();
				// The received list is rebuilt from empty; unlike the full-info handler, each
				// entry keeps the remainTime read for it.
				for(int i = 0; i < recvCount; i++)
				{
					FriendBase friend = new FriendBase();
					if(!OnRead_FRIEND_BASE(reader, friend))
					{
						return new Result((ushort)0, (ushort)1001);
					}

					int remainTime = reader.ReadInt32();			// 남은 시간 0: 만료
					friend.remainTime = remainTime;

					friendMgr.AddReqRecvFriend (friend);
				}
			}

			return recv;
		}

		//-------------------------------------------------------------------------------------------------------------
		public static Result OnSend_R_FRIEND_REQUEST_SEND_LIST()
		{
			// lock ui
			Packet.Lock (PROTOCOL_TYPE.R_FRIEND_REQUEST_SEND_LIST);

			// wating on
			WaitingUI.Active(true);

			var writer = netMgr.PacketEx (PROTOCOL_TYPE.R_FRIEND_REQUEST_SEND_LIST);

			if (!writer.SendPacketEx(false)) {
				return Result.Failed;
			}

			return Result.OK;
		}

		//-------------------------------------------------------------------------------------------------------------
		public static Result OnRecv_A_FRIEND_REQUEST_SEND_LIST(PacketRead reader)
		{
			// unlock ui
			Packet.Unlock (PROTOCOL_TYPE.R_FRIEND_REQUEST_SEND_LIST);

			// wating off
			WaitingUI.Active(false);

			Result recv = new Result(reader);

			if(recv.isOK)
			{
				// 데이터 갱신
				friendMgr.ClearReqSend ();

				// 보낸 친구 요청 리스트
				byte sendCount = reader.ReadByte();
				// Same layout and rebuild as the received list, applied to the sent requests.
				for(int i = 0; i < sendCount; i++)
				{
					FriendBase friend = new FriendBase();
					if(!OnRead_FRIEND_BASE(reader, friend))
					{
						return new Result((ushort)0, (ushort)1001);
					}

					int remainTime = reader.ReadInt32();			// 남은 시간 0: 만료
					friend.remainTime = remainTime;

					friendMgr.AddReqSendFriend (friend);
				}
			}

			return recv;
		}

		//-------------------------------------------------------------------------------------------------------------
		public static Result OnSend_R_FRIEND_SEARCH(string searchName)
		{
			// lock ui
			Packet.Lock (PROTOCOL_TYPE.R_FRIEND_SEARCH);

			// wating on
			WaitingUI.Active(true);

			// The result-count limit comes from the ListSearchMax entry of FriendDefineTBL.
			int searchMax = FriendDefineTBL.GetData(FriendDefineData.ListSearchMax);

			var writer = netMgr.PacketEx (PROTOCOL_TYPE.R_FRIEND_SEARCH);

			// The packet layout is the name string, the int 1, then the limit, in that order.
			writer.Serialize (searchName);
			writer.Serialize ((int)1);
			writer.Serialize (searchMax);

			if (!writer.SendPacketEx(false)) {
				return Result.Failed;
			}

			return Result.OK;
		}

		//-------------------------------------------------------------------------------------------------------------
		public static Result OnRecv_A_FRIEND_SEARCH(PacketRead reader)
		{
			// unlock ui
			Packet.Unlock (PROTOCOL_TYPE.R_FRIEND_SEARCH);

			// wating off
			WaitingUI.Active(false);

			Result recv = new Result(reader);

			if(recv.isOK)
			{
				// 데이터 갱신
				friendMgr.ClearSearch ();

				// 검색모드 활성
				friendMgr.SetSearchMode(true);

				// The echoed name and the page numbers are read only to advance the stream; none
				// of them is stored.
				string name = reader.ReadString();
				int endPage = reader.ReadInt32();
				int curPage = reader.ReadInt32();
				int totalPage = reader.ReadInt32();

				byte count = reader.ReadByte();

				for(int i = 0; i < count; i++)
				{
					FriendSearch search = new FriendSearch();
					if(!OnRead_FRIEND_BASE(reader, search))
					{
						return new Result((ushort)0, (ushort)1001);
					}

					// Flags are derived from the current friend and request lists, exactly as for
					// recommendations.
					if(friendMgr.FindFriend (search.accountID) != null)
					{
						search.SetFriendState (true);
					}

					if(friendMgr.FindReqRecvFriend (search.accountID) != null ||
						friendMgr.FindReqSendFriend (search.accountID) != null)
					{
						search.SetRequestState (true);
					}

					friendMgr.AddSearchFriend (search);
				}
			}

			return recv;
		}

		//-------------------------------------------------------------------------------------------------------------
		public static Result OnSend_R_FRIEND_REQUEST_RECV_CONFIRM(int gameIndex, int division)
		{
			// lock ui
			Packet.Lock (PROTOCOL_TYPE.R_FRIEND_REQUEST_RECV_CONFIRM);

			// wating on
			WaitingUI.Active(true);

			var writer = netMgr.PacketEx (PROTOCOL_TYPE.R_FRIEND_REQUEST_RECV_CONFIRM);
			// gameIndex goes out as an int, and division is narrowed to one byte.
			writer.Serialize (gameIndex);
			writer.Serialize ((byte)division);

			if (!writer.SendPacketEx(false)) {
				return Result.Failed;
			}

			return Result.OK;
		}

		//-------------------------------------------------------------------------------------------------------------
		public static Result OnRecv_A_FRIEND_REQUEST_RECV_CONFIRM(PacketRead reader)
		{
			// unlock ui
			Packet.Unlock (PROTOCOL_TYPE.R_FRIEND_REQUEST_RECV_CONFIRM);

			// wating off
			WaitingUI.Active(false);

			Result recv = new Result(reader);

			if(recv.isOK)
			{
				// Only the received request is removed; this handler does not add the account to
				// the friend list.
				int accountID	= reader.ReadInt32();		// 친구 ID
				byte division	= reader.ReadByte();		// 친구 ID division

				friendMgr.DelReqRecvFriend (accountID);
			}

			return recv;
		}

		//-------------------------------------------------------------------------------------------------------------
		public static Result OnSend_R_FRIEND_REQUEST_RECV_DENY(int gameIndex, int division)
		{
			// lock ui
			Packet.Lock (PROTOCOL_TYPE.R_FRIEND_REQUEST_RECV_DENY);

			// wating on
			WaitingUI.Active(true);

			var writer = netMgr.PacketEx (PROTOCOL_TYPE.R_FRIEND_REQUEST_RECV_DENY);
			// A count of 1 precedes the single pair, the same layout as DENY_ALL, so the server
			// sees a batch of one.
			writer.Serialize((byte)(1));
			writer.Serialize (gameIndex);
			writer.Serialize((byte)division);

			if (!writer.SendPacketEx(false)) {
				return Result.Failed;
			}

			return Result.OK;
		}

		//-------------------------------------------------------------------------------------------------------------
		public static Result OnSend_R_FRIEND_REQUEST_RECV_DENY_ALL()
		{
			// lock ui
			Packet.Lock (PROTOCOL_TYPE.R_FRIEND_REQUEST_RECV_DENY);

			// wating on
			WaitingUI.Active(true);

			// Locks the same protocol type as the single deny, so both are answered by
			// OnRecv_A_FRIEND_REQUEST_RECV_DENY.
			var writer = netMgr.PacketEx (PROTOCOL_TYPE.R_FRIEND_REQUEST_RECV_DENY);

			// The count comes from reqRecvList and is sent as one byte; pairs follow in list order
			// from GetReqRecvFriend.
			byte count = (byte)friendMgr.reqRecvList.Count;
			writer.Serialize(count);
			for(int i = 0; i < count; i++)
			{
				FriendBase friend = friendMgr.GetReqRecvFriend(i);
				if(friend != null)
				{
					writer.Serialize (friend.accountID);
					writer.Serialize ((byte)friend.division);
				}
			}

			if (!writer.SendPacketEx(false)) {
				return Result.Failed;
			}

			return Result.OK;
		}

		//-------------------------------------------------------------------------------------------------------------
		public static Result OnRecv_A_FRIEND_REQUEST_RECV_DENY(PacketRead reader)
		{
			// unlock ui
			Packet.Unlock (PROTOCOL_TYPE.R_FRIEND_REQUEST_RECV_DENY);

			// wating off
			WaitingUI.Active(false);

			Result recv = new Result(reader);

			if(recv.isOK)
			{
				// Each returned pair is removed from the received list by account ID; the division
				// is read only to advance the stream.
				byte count = reader.ReadByte();

				for(int i = 0; i < count; i++)
				{
					int accountID	= reader.ReadInt32();		// 친구 ID
					byte division	= reader.ReadByte();		// 친구 ID division

					friendMgr.DelReqRecvFriend (accountID);
				}
			}

			return recv;
		}

		//-------------------------------------------------------------------------------------------------------------
		public static Result OnSend_R_FRIEND_REQUEST_SEND(int gameIndex, int division)
		{
			// lock ui
			Packet.Lock (PROTOCOL_TYPE.R_FRIEND_REQUEST_SEND);

			// wating on
			WaitingUI.Active(true);

			var writer = netMgr.PacketEx (PROTOCOL_TYPE.R_FRIEND_REQUEST_SEND);
			// Unlike deny, cancel and gift, this request writes no count byte before the pair.
			writer.Serialize(gameIndex);
			writer.Serialize ((byte)division);

			if (!writer.SendPacketEx(false)) {
				return Result.Failed;
			}

			return Result.OK;
		}

		//-------------------------------------------------------------------------------------------------------------
		public static Result OnRecv_A_FRIEND_REQUEST_SEND(PacketRead reader, out FriendBase friend)
		{
			// unlock ui
			Packet.Unlock (PROTOCOL_TYPE.R_FRIEND_REQUEST_SEND);

			// wating off
			WaitingUI.Active(false);

			friend = null;

			Result recv = new Result(reader);

			if(recv.isOK)
			{
				int accountID	= reader.ReadInt32();		// 사전 요청 ID
				byte division	= reader.ReadByte();		// 친구 ID division	0x00: 사전 요청(보낸 친구 요청), 0x01: 받은 친구 요청, 0x02: 친구

				// The target is looked up first in the search results and then in the
				// recommendations. Whichever list holds it gives up the entry, which is flagged as
				// requested, added to the sent list and returned. If neither list holds it, friend
				// stays null and the sent list is unchanged.
				FriendSearch search = friendMgr.DelSearchFriend (accountID);
				if(search == null)
				{
					search = friendMgr.DelRecommendFriend (accountID);
				}

				if(search != null)
				{
					search.SetRequestState (true);
					friend = search;

					friendMgr.AddReqSendFriend (friend);
				}
			}

			return recv;
		}

		//-------------------------------------------------------------------------------------------------------------
		public static Result OnSend_R_FRIEND_REQUEST_SEND_CANCEL(int gameIndex, int division)
		{
			// lock ui
			Packet.Lock (PROTOCOL_TYPE.R_FRIEND_REQUEST_SEND_CANCEL);

			// wating on
			WaitingUI.Active(true);

			var writer = netMgr.PacketEx (PROTOCOL_TYPE.R_FRIEND_REQUEST_SEND_CANCEL);
			// Batch of one, the same layout as CANCEL_ALL.
			writer.Serialize((byte)(1));
			writer.Serialize (gameIndex);
			writer.Serialize((byte)division);

			if (!writer.SendPacketEx(false)) {
				return Result.Failed;
			}

			return Result.OK;
		}

		//-------------------------------------------------------------------------------------------------------------
		public static Result OnSend_R_FRIEND_REQUEST_SEND_CANCEL_ALL()
		{
			// lock ui
			Packet.Lock (PROTOCOL_TYPE.R_FRIEND_REQUEST_SEND_CANCEL);

			// wating on
			WaitingUI.Active(true);

			// Shares the protocol type with the single cancel, so
			// OnRecv_A_FRIEND_REQUEST_SEND_CANCEL answers both.
			var writer = netMgr.PacketEx (PROTOCOL_TYPE.R_FRIEND_REQUEST_SEND_CANCEL);

			// The count byte and pairs come from reqSendList in list order.
			byte count = (byte)friendMgr.reqSendList.Count;
			writer.Serialize(count);
			for(int i = 0; i < count; i++)
			{
				FriendBase friend = friendMgr.GetReqSendFriend(i);
				if(friend != null)
				{
					writer.Serialize (friend.accountID);
					writer.Serialize ((byte)friend.division);
				}
			}

			if (!writer.SendPacketEx(false)) {
				return Result.Failed;
			}

			return Result.OK;
		}

		//-------------------------------------------------------------------------------------------------------------
		public static Result OnRecv_A_FRIEND_REQUEST_SEND_CANCEL(PacketRead reader)
		{
			// unlock ui
			Packet.Unlock (PROTOCOL_TYPE.R_FRIEND_REQUEST_SEND_CANCEL);

			// wating off
			WaitingUI.Active(false);

			Result recv = new Result(reader);

			if(recv.isOK)
			{
				byte count = reader.ReadByte();

				// Each returned ID is removed from the sent list; the division is read only to
				// advance the stream.
				for(int i = 0; i < count; i++)
				{
					int accountID	= reader.ReadInt32();		// 친구 ID
					byte division	= reader.ReadByte();		// 친구 ID division

					friendMgr.DelReqSendFriend (accountID);
				}
			}

			return recv;
		}

		//-------------------------------------------------------------------------------------------------------------
		public static Result OnSend_R_FRIEND_GIFT_SEND(int gameIndex, int division)
		{
			// lock ui
			Packet.Lock (PROTOCOL_TYPE.R_FRIEND_GIFT_SEND);

			// wating on
			WaitingUI.Active(true);

			var writer = netMgr.PacketEx (PROTOCOL_TYPE.R_FRIEND_GIFT_SEND);
			// Batch of one, the same layout as GIFT_SEND_ALL.
			writer.Serialize((byte)(1));
			writer.Serialize (gameIndex);
			writer.Serialize((byte)division);

			if (!writer.SendPacketEx(false)) {
				return Result.Failed;
			}

			return Result.OK;
		}

		//-------------------------------------------------------------------------------------------------------------
		public static Result OnSend_R_FRIEND_GIFT_SEND_ALL(List<Friend> lstFriend)
		{
			// lock ui
			Packet.Lock (PROTOCOL_TYPE.R_FRIEND_GIFT_SEND);

			// wating on
			WaitingUI.Active(true);

			var writer = netMgr.PacketEx (PROTOCOL_TYPE.R_FRIEND_GIFT_SEND);

			if (lstFriend == null || lstFriend.Count <= 0) {
				Packet.Unlock (PROTOCOL_TYPE.R_FRIEND_GIFT_SEND);
				WaitingUI.Active(false);
				return Result.OK;
			}

			// The pairs come from the caller's list, not from friendMgr; the count is written as
			// one byte.
			writer.Serialize ((byte)lstFriend.Count);
			for (int i = 0; i < lstFriend.Count; i++) {
				writer.Serialize (lstFriend [i].accountID);
				writer.Serialize ((byte)lstFriend [i].division);
			}

			if (!writer.SendPacketEx(false)) {
				return Result.Failed;
			}


			return Result.OK;
		}

		//-------------------------------------------------------------------------------------------------------------
		public static Result OnRecv_A_FRIEND_GIFT_SEND(PacketRead reader)
		{
			// unlock ui
			Packet.Unlock (PROTOCOL_TYPE.R_FRIEND_GIFT_SEND);

			// wating off
			WaitingUI.Active(false);

			// Only the status is read; this handler updates no friend's gift state.
			Result recv = new Result(reader);

			return recv;
		}

		//-------------------------------------------------------------------------------------------------------------
		public static Result OnSend_R_FRIEND_GIFT_RECV_REWARD(int gameIndex, int division)
		{
			// lock ui
			Packet.Lock (PROTOCOL_TYPE.R_FRIEND_GIFT_RECV_REWARD);

			// wating on
			WaitingUI.Active(true);

			var writer = netMgr.PacketEx (PROTOCOL_TYPE.R_FRIEND_GIFT_RECV_REWARD);
			// Batch of one, the same layout as GIFT_RECV_REWARD_ALL.
			writer.Serialize((byte)(1));
			writer.Serialize (gameIndex);
			writer.Serialize((byte)division);

			if (!writer.SendPacketEx(false)) {
				return Result.Failed;
			}

			return Result.OK;
		}

		//-------------------------------------------------------------------------------------------------------------
		public static Result OnSend_R_FRIEND_GIFT_RECV_REWARD_ALL(List<Friend> lstFriend)
		{
			// lock ui
			Packet.Lock (PROTOCOL_TYPE.R_FRIEND_GIFT_RECV_REWARD);

			// wating on
			WaitingUI.Active(true);

			var writer = netMgr.PacketEx (PROTOCOL_TYPE.R_FRIEND_GIFT_RECV_REWARD);

			if (lstFriend == null || lstFriend.Count <= 0) {
				Packet.Unlock (PROTOCOL_TYPE.R_FRIEND_GIFT_RECV_REWARD);
				WaitingUI.Active(false);
				return Result.OK;
			}

			// The count byte and pairs come from the caller's list, in its order.
			writer.Serialize ((byte)lstFriend.Count);
			for (int i = 0; i < lstFriend.Count; i++) {
				writer.Serialize (lstFriend [i].accountID);
				writer.Serialize ((byte)lstFriend [i].division);
			}

			if (!writer.SendPacketEx(false)) {
				return Result.Failed;
			}

			return Result.OK;
		}

		//-------------------------------------------------------------------------------------------------------------
		public static Result OnRecv_A_FRIEND_GIFT_RECV_REWARD(PacketRead reader)
		{
			// unlock ui
			Packet.Unlock (PROTOCOL_TYPE.R_FRIEND_GIFT_RECV_REWARD);

			// wating off
			WaitingUI.Active(false);

			Result recv = new Result(reader);

			if(recv.isOK)
			{
				byte count = reader.ReadByte();
				// Each returned ID is looked up in the friend list; a match gets reward state 1,
				// the reward effect flag and a recalculated state, and an ID not in the list is
				// skipped.
				for(int i = 0; i < count; i++)
				{
					int accountID	= reader.ReadInt32();		// 받은 보상 ID
					byte division	= reader.ReadByte();		// 받은 보상 ID division

					Friend friend = friendMgr.FindFriend (accountID);
					if(friend != null)
					{
						// 친구 정보 갱신
						friend.SetRecvRewardState(1);
						friend.SetPlayRewardEffect (true);
						friend.CalcState ();
					}
				}
				// Sorted once after all updates, so entries whose state changed are reordered
				// together.
				friendMgr.SortingFriend ();
			}

			return recv;
		}

		//-------------------------------------------------------------------------------------------------------------
		public static Result OnSend_R_FRIEND_REMOVE(int gameIndex, int division)
		{
			// lock ui
			Packet.Lock (PROTOCOL_TYPE.R_FRIEND_REMOVE);

			// wating on
			WaitingUI.Active(true);

			var writer = netMgr.PacketEx (PROTOCOL_TYPE.R_FRIEND_REMOVE);
			// Batch of one; the reply may still list several removed accounts.
			writer.Serialize((byte)(1));
			writer.Serialize (gameIndex);
			writer.Serialize((byte)division);

			if (!writer.SendPacketEx(false)) {
				return Result.Failed;
			}

			return Result.OK;
		}

		//-------------------------------------------------------------------------------------------------------------
		public static Result OnRecv_A_FRIEND_REMOVE(PacketRead reader, out FriendBase friend)
		{
			// unlock ui
			Packet.Unlock (PROTOCOL_TYPE.R_FRIEND_REMOVE);

			// wating off
			WaitingUI.Active(false);

			friend = null;

			Result recv = new Result(reader);

			if(recv.isOK)
			{
				byte count = reader.ReadByte();
				// Every returned ID is removed from the friend list. The out friend ends up
				// holding the last DelFriend result: with several entries only the last one, and
				// with a count of 0 it stays null.
				for(int i = 0; i < count; i++)
				{
					int accountID	= reader.ReadInt32();		// 요청 ID
					byte division	= reader.ReadByte();		// 요청 ID division

					friend = friendMgr.DelFriend (accountID);
				}
			}

			return recv;
		}

		//-------------------------------------------------------------------------------------------------------------
		public static Result OnSend_R_LEAGUE_INFO()
		{
			// lock ui
			Packet.Lock(PROTOCOL_TYPE.R_LEAGUE_INFO);

			// wating on
			WaitingUI.Active(true);

			// This request carries no payload after the protocol type.
			var writer = netMgr.PacketEx (PROTOCOL_TYPE.R_LEAGUE_INFO);

			if (!writer.SendPacketEx(false)) {
				return Result.Failed;
			}

			return Result.OK;
		}

		//-------------------------------------------------------------------------------------------------------------
		public static Result OnRecv_A_LEAGUE_INFO(PacketRead reader)
		{
			// unlock ui
			Packet.Unlock(PROTOCOL_TYPE.R_LEAGUE_INFO);

			// wating off
			WaitingUI.Active(false);

			// Set to Failed before the status is read, so an error Result, or the early return on
			// SeriesType.None, leaves the load state Failed; success replaces it at the end.
			leagueMgr.OnLoadState (League.LoadState.Failed);

			Result recv = new Result (reader);

			if (recv.isOK) {
				byte leagueType		=	reader.ReadByte ();			// 정규리그, 트레이닝
				byte leagueLevel	=	reader.ReadByte ();			// 리그 레벨
				byte seriesType		=	reader.ReadByte ();			// 프로그래스 타입
				int leagueTeamTID	=	reader.ReadInt32 ();		// 선수팀 TID
				// seasonID, startDays, curDays and endResult are read but not used here; they
				// still have to be read so the later fields line up.
				long seasonID		=	reader.ReadInt64 ();		// 시즌 ID
				byte seriesRound	=	reader.ReadByte ();			// 라운드
				byte startDays		=	reader.ReadByte ();			// 전체 경기일
				byte curDays		=	reader.ReadByte ();			// 현재 경기일
				int endResult		=	reader.ReadInt32 ();		// 리그 결과

				int curWeatherIcon	=	reader.ReadByte ();
				// Any nonzero byte gives true, and 0 gives false.
				bool isPlayoffProgress =	(0 >= reader.ReadByte () ? false : true);
				byte earlyFinish	=	reader.ReadByte ();
				byte week			=	reader.ReadByte ();

				LeagueSeason.SeriesType type = (LeagueSeason.SeriesType)seriesType;
				// Aborts with error 1001 after every field has been read but before any league
				// state changes.
				if (type == LeagueSeason.SeriesType.None) {
					return new Result ((ushort)0, (ushort)1001);
				}

				LeagueSeason.ScheduleManager leagueSchedule = leagueMgr.scheduleMgr;
				LeagueSeason.TeamManager leagueTeam = leagueMgr.teamMgr;

				// Type, level and team are set on leagueInfo first because Start below reads
				// leagueTeamTID and leagueLevel back from it.
				leagueMgr.leagueInfo.SetLeagueType ((League.LeagueType)leagueType);
				leagueMgr.leagueInfo.SetLeagueLevel (leagueLevel);
				leagueMgr.leagueInfo.SetLeagueTeam (leagueTeamTID);

				// A weather icon of 0 or less gives MATCH_START, anything above gives PLAY; for
				// example, icon 2 gives PLAY.
				LeagueSeason.MatchState mOldState = 0 >= curWeatherIcon ? LeagueSeason.MatchState.Waiting : LeagueSeason.MatchState.Playing;
				leagueSchedule.Start (leagueMgr.leagueInfo.leagueTeamTID, leagueMgr.leagueInfo.leagueLevel);
				leagueSchedule.Reset (type, seriesRound, mOldState);
				leagueSchedule.Result (earlyFinish, week, isPlayoffProgress);
				// The HR derby and all-star values are reset to 0 on every load.
				leagueSchedule.SetHRDerby (0);
				leagueSchedule.SetAllStar (0);

				// SeasonResult moves to End and Ending; any other valid series type moves to Ing
				// and TeamInfo.
				if (type == LeagueSeason.SeriesType.SeasonResult) {
					// 시즌 결과
					leagueMgr.OnState (LeagueSeason.ProgressState.End);
					leagueMgr.OnLoadState (League.LoadState.Ending);
				} else {
					leagueMgr.OnState (LeagueSeason.ProgressState.Ing);
					leagueMgr.OnLoadState (League.LoadState.TeamInfo);
				}
			}

			return recv;
		}

		//-------------------------------------------------------------------------------------------------------------
		public static Result OnSend_R_LEAGUE_INFO_TEAM()
		{
			// lock ui
			Packet.Lock(PROTOCOL_TYPE.R_LEAGUE_INFO_TEAM);

			// wating on
			WaitingUI.Active(true);

			var writer = netMgr.PacketEx (PROTOCOL_TYPE.R_LEAGUE_INFO_TEAM);

			if (!writer.SendPacketEx(false)) {
				return Result.Failed;
			}

			return Result.OK;
		}
	}
}
