/*
 * Sends club management requests to the server and applies the replies to the local club state:
 * roster and farm moves, lineup and position swaps, auto lineup, coach and staff hiring, training,
 * point conversion, skill and card upgrades, card locks and condition recovery. Every request
 * follows one pattern: an OnSend method locks its protocol type, shows the waiting UI and
 * serializes its fields, and the matching OnRecv method unlocks the same type, hides the waiting
 * UI, builds a Result from the reader and only parses the rest when it is OK. Each OnRecv must
 * read fields in exactly the order the server writes them, because the reader is sequential.
 * Handlers that move cards between lineup, inventory and storage call myClubMgr.ResetBuffs before
 * changing the roster and ReSettingBuffs afterwards, so buffs are recomputed from the new
 * arrangement. Balances are pushed into userInfo.SetMoney from the values the server sends back.
 */
using System.Collections.Generic;
using Net;
using Manage;
using MyClub;

namespace Net {
public static partial class GProtocol {
	#region Roster
	/// <summary>
	/// Applies the reply that moves cards from inventory to storage, and reports the first moved
	/// card plus how many others moved through info.
	/// </summary>
	public static Result OnRecv_A_MYCLUB_FARM_REGIST (PacketRead reader, out LineupMoveInfo info) {
		// 프로토콜 EncryptKey 해제
		Packet.Unlock(PROTOCOL_TYPE.R_MYCLUB_FARM_REGIST);

		// 대기 UI 비활성화
		WaitingUI.Active(false);

		// 로스터 이동 데이터 초기화
		info = new LineupMoveInfo();

		// 결과 처리
		Result res = new Result(reader);
		// Cards are only moved when the server accepted the request, so on failure info keeps a
		// null playerBase and a zero count.
		if (res.isOK) {
			// Buffs are cleared before any card moves so ReSettingBuffs below can rebuild them for
			// the new roster.
			myClubMgr.ResetBuffs();

			// The count is a single byte, so at most 255 UIDs follow, each as an Int32.
			byte count = reader.ReadByte();
			for (int i = 0; i < count; ++i) {
				int cardUID = reader.ReadInt32();

				// Only the first card returned is kept for the popup; later cards are still moved
				// but not recorded.
				PlayerBase card = myClubMgr.roster.MoveInvenToStorage(cardUID);
				// 0번째는 팝업에 사용될 카드이다
				if (info.playerBase == null) {
					info.playerBase = card;
				}
			}

			// The count excludes the card shown in the popup: for 3 moved cards info.count is 2;
			// for a count of 0 it becomes -1 while playerBase stays null.
			info.count = count - 1;

			myClubMgr.ReSettingBuffs();
		}

		return res;
	}

	/// <summary>
	/// Asks the server to return the given cards from storage; the list must hold at most 255 cards
	/// because its count is written as a byte.
	/// </summary>
	public static Result OnSend_R_MYCLUB_FARM_REGIST_CANCEL (List<PlayerBase> lst) {
		// 전송 시도 시 패킷 잠금, 실패 시 즉시 반환
		if (!Packet.Lock(PROTOCOL_TYPE.R_MYCLUB_FARM_REGIST_CANCEL)) {
			return Result.Locked;
		}

		// 대기 UI 활성화
		WaitingUI.Active(true);

		// 패킷 전송
		PacketWriter packet = netMgr.PacketEx(PROTOCOL_TYPE.R_MYCLUB_FARM_REGIST_CANCEL, PACKET_ENCRYPT_TYPE.pET_NONE);
		// Wire layout is a byte count followed by one Int32 card UID per entry, the same layout
		// the reply handler reads back.
		packet.Serialize((byte) lst.Count);

		for (int i = 0; i < lst.Count; ++i) {
			packet.Serialize(lst[i].cardUID);
		}

		// Result.OK only means the packet went out; the roster changes only when
		// OnRecv_A_MYCLUB_FARM_REGIST_CANCEL processes the reply.
		return !packet.SendPacketEx() ? Result.Failed : Result.OK;
	}

	/// <summary>
	/// Mirror of the regist reply: moves each returned card from storage back to inventory and
	/// fills info the same way.
	/// </summary>
	public static Result OnRecv_A_MYCLUB_FARM_REGIST_CANCEL (PacketRead reader, out LineupMoveInfo info) {
		// 프로토콜 EncryptKey 해제
		Packet.Unlock(PROTOCOL_TYPE.R_MYCLUB_FARM_REGIST_CANCEL);

		// 대기 UI 비활성화
		WaitingUI.Active(false);

		// 로스터 이동 데이터 초기화
		info = new LineupMoveInfo();

		// 결과 처리
		Result res = new Result(reader);
		if (res.isOK) {
			myClubMgr.ResetBuffs();

			byte count = reader.ReadByte();
			for (int i = 0; i < count; ++i) {
				int cardUID = reader.ReadInt32();

				// The first card is taken even if the move returns null, in which case the next
				// non-null card is recorded instead.
				PlayerBase card = myClubMgr.roster.MoveStorageToInven(cardUID);
				if (info.playerBase == null) {
					info.playerBase = card;
				}
			}

			// Same derivation as the regist reply: 2 returned cards give info.count 1.
			info.count = count - 1;

			myClubMgr.ReSettingBuffs();
		}

		return res;
	}
	
	/// <summary>
	/// Sends one request carrying two lists: card UIDs to register followed by card UIDs to cancel,
	/// each preceded by its own byte count.
	/// </summary>
	public static Result OnSend_R_MYCLUB_FARM_CHANGE (List<int> Registlst, List<int> Cancellst) {
		// 전송 시도 시 패킷 잠금, 실패 시 즉시 반환
		if (!Packet.Lock(PROTOCOL_TYPE.R_MYCLUB_FARM_CHANGE)) {
			return Result.Locked;
		}

		// 대기 UI 활성화
		WaitingUI.Active(true);

		// 패킷 전송
		PacketWriter packet = netMgr.PacketEx(PROTOCOL_TYPE.R_MYCLUB_FARM_CHANGE, PACKET_ENCRYPT_TYPE.pET_NONE);
		// Each list must stay at or below 255 entries, since a larger count would not fit the byte
		// written here.
		packet.Serialize((byte) Registlst.Count);
		for (int i = 0; i < Registlst.Count; ++i) {
			packet.Serialize(Registlst[i]);
		}

		packet.Serialize((byte) Cancellst.Count);
		for (int i = 0; i < Cancellst.Count; ++i) {
			packet.Serialize(Cancellst[i]);
		}

		return !packet.SendPacketEx() ? Result.Failed : Result.OK;
	}

	/// <summary>
	/// The reply carries two UID lists in the same order as the request: registered first,
	/// cancelled second.
	/// </summary>
	public static Result OnRecv_A_MYCLUB_FARM_CHANGE (PacketRead reader) {
		// 프로토콜 EncryptKey 해제
		Packet.Unlock(PROTOCOL_TYPE.R_MYCLUB_FARM_CHANGE);

		// 대기 UI 비활성화
		WaitingUI.Active(false);

		// 결과 처리
		Result res = new Result(reader);
		if (res.isOK) {
			myClubMgr.ResetBuffs();

			// The registered cards go from inventory to storage, the cancelled ones back to
			// inventory.
			byte count = reader.ReadByte();
			for (int i = 0; i < count; ++i) {
				int cardUID = reader.ReadInt32();
				myClubMgr.roster.MoveInvenToStorage(cardUID);
			}

			count = reader.ReadByte();
			for (int i = 0; i < count; ++i) {
				int cardUID = reader.ReadInt32();
				myClubMgr.roster.MoveStorageToInven(cardUID);
			}

			myClubMgr.ReSettingBuffs();
		}

		return res;
	}
	#endregion

	#region Lineup
	/// <summary>
	/// Requests swapping two lineup cards identified by their UIDs, source first then destination.
	/// </summary>
	public static Result OnSend_R_MYCLUB_LINEUP_SWAP (int srcUID, int dstUID) {
		// 전송 시도 시 패킷 잠금, 실패 시 즉시 반환
		if (!Packet.Lock(PROTOCOL_TYPE.R_MYCLUB_LINEUP_SWAP)) {
			return Result.Locked;
		}

		// 대기 UI 활성화
		WaitingUI.Active(true);

		// 패킷 전송
		PacketWriter packet = netMgr.PacketEx(PROTOCOL_TYPE.R_MYCLUB_LINEUP_SWAP, PACKET_ENCRYPT_TYPE.pET_NONE);
		packet.Serialize(srcUID);
		packet.Serialize(dstUID);

		return !packet.SendPacketEx() ? Result.Failed : Result.OK;
	}

	/// <summary>
	/// Applies a lineup swap and then checks the local roster against the slots the server reports,
	/// turning any mismatch into a client result code.
	/// </summary>
	public static Result OnRecv_A_MYCLUB_LINEUP_SWAP (PacketRead reader) {
		// 프로토콜 EncryptKey 해제
		Packet.Unlock(PROTOCOL_TYPE.R_MYCLUB_LINEUP_SWAP);

		// 대기 UI 비활성화
		WaitingUI.Active(false);

		// 결과 처리
		Result res = new Result(reader);
		if (res.isOK) {
			// Each card arrives as UID, slot index and position; the position bytes are read to
			// keep the reader aligned.
			int		cardUID_1		= reader.ReadInt32();
			byte	slotIndex_1		= reader.ReadByte();
			byte	playerPos_1 	= reader.ReadByte();
			int		cardUID_2		= reader.ReadInt32();
			byte	slotIndex_2		= reader.ReadByte();
			byte	playerPos_2 	= reader.ReadByte();

			myClubMgr.ResetBuffs();

			// Client result 1 means the local roster could not perform the swap.
			if (!myClubMgr.roster.SwapPlayer(cardUID_1, RosterType.Lineup, cardUID_2, RosterType.Lineup)) {
				res.SetClientResult(1);
				return res;
			}

			// Both cards are looked up again after the swap to confirm they are still in the
			// lineup.
			PlayerBase card1 = myClubMgr.roster.FindCard(cardUID_1, RosterType.Lineup);
			PlayerBase card2 = myClubMgr.roster.FindCard(cardUID_2, RosterType.Lineup);

			// Client result 2 means either card is no longer found in the lineup.
			if (card1 == null || card2 == null) {
				res.SetClientResult(2);
				return res;
			}

			// Codes 3 and 4 separate a slot mismatch on the first card from one on the second, so
			// the caller can tell which side disagrees with the server.
			if (card1.slotIndex != slotIndex_1) {
				res.SetClientResult(3);
				return res;
			}

			if (card2.slotIndex != slotIndex_2) {
				res.SetClientResult(4);
				return res;
			}

			myClubMgr.ReSettingBuffs();
		}

		return res;
	}

	/// <summary>
	/// Requests placing an inventory card into the lineup in place of a lineup card.
	/// </summary>
	public static Result OnSend_R_MYCLUB_LINEUP_REGIST_FROM_INVEN (int lineupCardUID, int invenCardUID) {
		// 전송 시도 시 패킷 잠금, 실패 시 즉시 반환
		if (!Packet.Lock(PROTOCOL_TYPE.R_MYCLUB_LINEUP_REGIST_FROM_INVEN)) {
			return Result.Locked;
		}

		// 대기 UI 활성화
		WaitingUI.Active(true);

		// 패킷 전송
		PacketWriter packet = netMgr.PacketEx(PROTOCOL_TYPE.R_MYCLUB_LINEUP_REGIST_FROM_INVEN, PACKET_ENCRYPT_TYPE.pET_NONE);
		// The inventory UID is written before the lineup UID, the reverse of the parameter order,
		// which is the order the server expects.
		packet.Serialize(invenCardUID);
		packet.Serialize(lineupCardUID);

		return !packet.SendPacketEx() ? Result.Failed : Result.OK;
	}

	/// <summary>
	/// In this reply cardUID_1 is the card entering the lineup, with its new slot and position, and
	/// cardUID_2 is the card leaving it for inventory.
	/// </summary>
	public static Result OnRecv_A_MYCLUB_LINEUP_REGIST_FROM_INVEN (PacketRead reader) {
		// 프로토콜 EncryptKey 해제
		Packet.Unlock(PROTOCOL_TYPE.R_MYCLUB_LINEUP_REGIST_FROM_INVEN);

		// 대기 UI 비활성화
		WaitingUI.Active(false);

		// 결과 처리
		Result res = new Result(reader);
		if (res.isOK) {
			int		cardUID_1		= reader.ReadInt32();
			byte	slotIndex		= reader.ReadByte();
			byte	playerPos 		= reader.ReadByte();
			int 	cardUID_2 		= reader.ReadInt32();

			myClubMgr.ResetBuffs();

			// Swaps the outgoing lineup card with the incoming inventory card, so after success
			// they have exchanged roster types.
			if (!myClubMgr.roster.SwapPlayer(cardUID_2, RosterType.Lineup, cardUID_1, RosterType.Inven)) {
				res.SetClientResult(1);
				return res;
			}

			// card1 must now be in inventory and card2 in the lineup; either lookup failing yields
			// client result 2.
			PlayerBase card1 = myClubMgr.roster.FindCard(cardUID_2, RosterType.Inven);
			PlayerBase card2 = myClubMgr.roster.FindCard(cardUID_1, RosterType.Lineup);

			if (card1 == null || card2 == null) {
				res.SetClientResult(2);
				return res;
			}

			// Unlike the lineup swap, both slot and position of the incoming card must match the
			// server or client result 3 is set.
			if (card2.slotIndex != slotIndex || (int)card2.position != (int)playerPos) {
				res.SetClientResult(3);
				return res;
			}

			myClubMgr.ReSettingBuffs();
		}

		return res;
	}

	/// <summary>
	/// Same request as the inventory version but the incoming card comes from storage; the storage
	/// UID is written first.
	/// </summary>
	public static Result OnSend_R_MYCLUB_LINEUP_REGIST_FROM_FARM (int lineupCardUID, int storageCardUID) {
		// 전송 시도 시 패킷 잠금, 실패 시 즉시 반환
		if (!Packet.Lock(PROTOCOL_TYPE.R_MYCLUB_LINEUP_REGIST_FROM_FARM)) {
			return Result.Locked;
		}

		// 대기 UI 활성화
		WaitingUI.Active(true);

		// 패킷 전송
		PacketWriter packet = netMgr.PacketEx(PROTOCOL_TYPE.R_MYCLUB_LINEUP_REGIST_FROM_FARM, PACKET_ENCRYPT_TYPE.pET_NONE);
		packet.Serialize(storageCardUID);
		packet.Serialize(lineupCardUID);

		return !packet.SendPacketEx() ? Result.Failed : Result.OK;
	}

	/// <summary>
	/// Same checks as the inventory reply, with storage in place of inventory as the outgoing
	/// card's destination.
	/// </summary>
	public static Result OnRecv_A_MYCLUB_LINEUP_REGIST_FROM_FARM (PacketRead reader) {
		// 프로토콜 EncryptKey 해제
		Packet.Unlock(PROTOCOL_TYPE.R_MYCLUB_LINEUP_REGIST_FROM_FARM);

		// 대기 UI 비활성화
		WaitingUI.Active(false);

		// 결과 처리
		Result res = new Result(reader);
		if (res.isOK) {
			int		cardUID_1		= reader.ReadInt32();
			byte	slotIndex		= reader.ReadByte();
			byte	playerPos 		= reader.ReadByte();
			int 	cardUID_2 		= reader.ReadInt32();

			myClubMgr.ResetBuffs();

			// The outgoing lineup card goes to storage and the storage card takes its lineup slot.
			if (!myClubMgr.roster.SwapPlayer(cardUID_2, RosterType.Lineup, cardUID_1, RosterType.Storage)) {
				res.SetClientResult(1);
				return res;
			}

			PlayerBase card1 = myClubMgr.roster.FindCard(cardUID_2, RosterType.Storage);
			PlayerBase card2 = myClubMgr.roster.FindCard(cardUID_1, RosterType.Lineup);

			if (card1 == null || card2 == null) {
				res.SetClientResult(2);
				return res;
			}

			if (card2.slotIndex != slotIndex || (int)card2.position != (int)playerPos) {
				res.SetClientResult(3);
				return res;
			}

			myClubMgr.ReSettingBuffs();
		}

		return res;
	}

	/// <summary>
	/// Requests exchanging the field positions of two lineup cards rather than their slots.
	/// </summary>
	public static Result OnSend_R_MYCLUB_POSITION_SWAP (int srcUID, int dstUID) {
		// 전송 시도 시 패킷 잠금, 실패 시 즉시 반환
		if (!Packet.Lock(PROTOCOL_TYPE.R_MYCLUB_POSITION_SWAP)) {
			return Result.Locked;
		}

		// 대기 UI 활성화
		WaitingUI.Active(true);

		// 패킷 전송
		PacketWriter packet = netMgr.PacketEx(PROTOCOL_TYPE.R_MYCLUB_POSITION_SWAP, PACKET_ENCRYPT_TYPE.pET_NONE);
		packet.Serialize(srcUID);
		packet.Serialize(dstUID);

		return !packet.SendPacketEx() ? Result.Failed : Result.OK;
	}

	/// <summary>
	/// Applies a position swap and validates the resulting positions against the server.
	/// </summary>
	public static Result OnRecv_A_MYCLUB_POSITION_SWAP (PacketRead reader) {
		// 프로토콜 EncryptKey 해제
		Packet.Unlock(PROTOCOL_TYPE.R_MYCLUB_POSITION_SWAP);

		// 대기 UI 비활성화
		WaitingUI.Active(false);

		// 결과 처리
		Result res = new Result(reader);
		// The slot indices are read to advance the reader; only the positions are compared below.
		if (res.isOK) {
			int		cardUID_1		= reader.ReadInt32();
			byte	slotIndex_1		= reader.ReadByte();
			byte	playerPos_1 	= reader.ReadByte();
			int		cardUID_2		= reader.ReadInt32();
			byte	slotIndex_2		= reader.ReadByte();
			byte	playerPos_2 	= reader.ReadByte();

			// Buffs are not reset or rebuilt here, because only positions change and the cards
			// stay in their lineup slots.
			if (!myClubMgr.roster.SwapPosition(cardUID_1, cardUID_2)) {
				res.SetClientResult(1);
				return res;
			}

			PlayerBase card1 = myClubMgr.roster.FindCard(cardUID_1, RosterType.Lineup);
			PlayerBase card2 = myClubMgr.roster.FindCard(cardUID_2, RosterType.Lineup);

			if (card1 == null || card2 == null) {
				res.SetClientResult(2);
				return res;
			}

			// Codes 3 and 4 report which card's position differs from the value the server
			// returned.
			if ((int)card1.position != playerPos_1) {
				res.SetClientResult(3);
				return res;
			}

			if ((int)card2.position != playerPos_2) {
				res.SetClientResult(4);
				return res;
			}
		}

		return res;
	}

	/// <summary>
	/// Sends a full lineup assignment, one entry per card with its lineup index and position, plus
	/// a second list of card UIDs.
	/// </summary>
	public static Result OnSend_R_MYCLUB_LINEUP_AUTOSETTING (List<OptimizerData> opList, List<int> secondList) {
		// 전송 시도 시 패킷 잠금, 실패 시 즉시 반환
		if (!Packet.Lock(PROTOCOL_TYPE.R_MYCLUB_LINEUP_AUTOSETTING)) {
			return Result.Locked;
		}

		// 대기 UI 활성화
		if (!WaitingUI.main.isActive) {
			WaitingUI.Active(true);
		}

		// 패킷 전송
		PacketWriter packet = netMgr.PacketEx(PROTOCOL_TYPE.R_MYCLUB_LINEUP_AUTOSETTING, PACKET_ENCRYPT_TYPE.pET_NONE);
		// opList must hold at most 255 entries; lineupIndex and position are each narrowed to one
		// byte.
		packet.Serialize((byte) opList.Count);
		for (int i = 0; i < opList.Count; ++i) {
			packet.Serialize(opList[i].cardUID);
			packet.Serialize((byte) opList[i].lineupIndex);
			packet.Serialize((byte) opList[i].position);
		}

		// A null secondList is sent as an empty list, so callers do not need to allocate one.
		if (secondList == null) {
			packet.Serialize((byte) 0);
		} else {
			packet.Serialize((byte) secondList.Count);
			for (int i = 0; i < secondList.Count; ++i) {
				packet.Serialize(secondList[i]);
			}
		}

		return !packet.SendPacketEx() ? Result.Failed : Result.OK;
	}

	/// <summary>
	/// Rebuilds the lineup from scratch using the server's assignment, then moves the listed cards
	/// to storage.
	/// </summary>
	public static Result OnRecv_A_MYCLUB_LINEUP_AUTOSETTING (PacketRead reader) {
		// 프로토콜 EncryptKey 해제
		Packet.Unlock(PROTOCOL_TYPE.R_MYCLUB_LINEUP_AUTOSETTING);

		// 대기 UI 비활성화
		WaitingUI.Active(false);

		// 결과 처리
		Result res = new Result(reader);
		if (res.isOK) {
			myClubMgr.ResetBuffs();
			// Every card is first returned to inventory so that cards not listed in the reply end
			// up out of the lineup.
			myClubMgr.roster.MoveInvenAll();

			// 구성 정보 파싱
			byte count = reader.ReadByte();
			for (int i = 0; i < count; ++i) {
				int 		cardUID 	= reader.ReadInt32();
				byte		slotIndex 	= reader.ReadByte();
				byte 		playerPos 	= reader.ReadByte();
				// The position byte is cast straight to PlayerPosition, so the server's values
				// must match that enum.
				myClubMgr.roster.MoveInvenToLineup(cardUID, slotIndex, (PlayerPosition) playerPos);
			}

			// 입단시킨 파밍존 정보 파싱
			byte countFarm = reader.ReadByte();
			for (int i = 0; i < countFarm; ++i) {
				int cardUID = reader.ReadInt32();
				// Cards the server listed in the farm section go from inventory to storage after
				// the lineup is placed.
				myClubMgr.roster.MoveInvenToStorage(cardUID);
			}

			// Buffs are rebuilt only after both the lineup and the storage moves are done.
			myClubMgr.ReSettingBuffs();
		}

		return res;
	}
	#endregion

	#region Staff
	/// <summary>
	/// Requests hiring a head coach; isNew is narrowed to a byte and nCost is sent as a full Int32.
	/// </summary>
	public static Result OnSend_R_MYCLUB_HEADCOACH_RECRUIT (int isNew, int nCost) {
		// 전송 시도 시 패킷 잠금, 실패 시 즉시 반환
		if (!Packet.Lock(PROTOCOL_TYPE.R_MYCLUB_HEADCOACH_RECRUIT)) {
			return Result.Locked;
		}

		// 대기 UI 활성화
		WaitingUI.Active(true);

		// 패킷 전송
		PacketWriter packet = netMgr.PacketEx(PROTOCOL_TYPE.R_MYCLUB_HEADCOACH_RECRUIT, PACKET_ENCRYPT_TYPE.pET_NONE);
		packet.Serialize((byte) isNew);
		packet.Serialize(nCost);

		return !packet.SendPacketEx() ? Result.Failed : Result.OK;
	}

	/// <summary>
	/// Replaces the current head coach with the one the server assigns and updates gold and cash.
	/// </summary>
	public static Result OnRecv_A_MYCLUB_HEADCOACH_RECRUIT (PacketRead reader) {
		// 프로토콜 EncryptKey 해제
		Packet.Unlock(PROTOCOL_TYPE.R_MYCLUB_HEADCOACH_RECRUIT);

		// 대기 UI 비활성화
		WaitingUI.Active(false);

		// 결과 처리
		Result res = new Result(reader);
		if (res.isOK) {
			// These fields must be read in this order even where only some are used, so later
			// fields line up.
			byte	addBattingStat			= reader.ReadByte();
			byte	needPlayerConditionUp	= reader.ReadByte();
			int		newHeadCoachTId			= reader.ReadInt32();
			byte	dayCount				= reader.ReadByte();
			int		price					= reader.ReadInt32();

			// The old coach is cleared before the new one is applied, so the club never holds two
			// head coaches.
			myClubMgr.ClearTeamHeadCoach();
			myClubMgr.ApplyTeamHeadCoach(newHeadCoachTId, price);

			// The two language values sit between the coach data and the balances and must be
			// consumed before gold and cash.
			int langKind = reader.ReadInt32();
			int langIndex = reader.ReadInt32();

			long gold		= reader.ReadInt64();
			long cash		= reader.ReadInt64();
			userInfo.SetMoney(MoneyType.Gold	, gold);
			userInfo.SetMoney(MoneyType.Cash	, cash);
		}

		return res;
	}

	/// <summary>
	/// Requests hiring a staff member of the given type and grade, both sent as bytes.
	/// </summary>
	public static Result OnSend_R_MYCLUB_STAFF_RECRUIT (int type, int grade) {
		// 전송 시도 시 패킷 잠금, 실패 시 즉시 반환
		if (!Packet.Lock(PROTOCOL_TYPE.R_MYCLUB_STAFF_RECRUIT)) {
			return Result.Locked;
		}

		// 대기 UI 활성화
		WaitingUI.Active(true);

		// 패킷 전송
		PacketWriter packet = netMgr.PacketEx(PROTOCOL_TYPE.R_MYCLUB_STAFF_RECRUIT, PACKET_ENCRYPT_TYPE.pET_NONE);
		packet.Serialize((byte) type);
		packet.Serialize((byte) grade);

		return !packet.SendPacketEx() ? Result.Failed : Result.OK;
	}

	/// <summary>
	/// Applies the hired staff member under the type the server reports and updates gold and cash.
	/// </summary>
	public static Result OnRecv_A_MYCLUB_STAFF_RECRUIT (PacketRead reader) {
		// 프로토콜 EncryptKey 해제
		Packet.Unlock(PROTOCOL_TYPE.R_MYCLUB_STAFF_RECRUIT);

		// 대기 UI 비활성화
		WaitingUI.Active(false);

		// 결과 처리
		Result res = new Result(reader);
		if (res.isOK) {
			MyClubStaffConstData.Type	staffType		= (MyClubStaffConstData.Type) reader.ReadByte();
			int							newStaffTId		= reader.ReadInt32();
			byte						dayCount		= reader.ReadByte();
			int							price			= reader.ReadInt32();

			// The server's staff type is used rather than the requested one, so the club reflects
			// what was actually hired.
			myClubMgr.ApplyStaff(staffType, newStaffTId, price);

			int langKind = reader.ReadInt32();
			int langIndex = reader.ReadInt32();

			long gold		= reader.ReadInt64();
			long cash		= reader.ReadInt64();
			userInfo.SetMoney(MoneyType.Gold	, gold);
			userInfo.SetMoney(MoneyType.Cash	, cash);
		}

		return res;
	}
	#endregion

	#region Training
	/// <summary>
	/// Requests adding training experience to a card; type is sent as a byte.
	/// </summary>
	public static Result OnSend_R_MYCLUB_CARD_EXPUP (int cardUID, int type) {
		// 전송 시도 시 패킷 잠금, 실패 시 즉시 반환
		if (!Packet.Lock(PROTOCOL_TYPE.R_MYCLUB_CARD_EXPUP)) {
			return Result.Locked;
		}

		// 대기 UI 활성화
		WaitingUI.Active(true);

		// 패킷 전송
		PacketWriter packet = netMgr.PacketEx(PROTOCOL_TYPE.R_MYCLUB_CARD_EXPUP, PACKET_ENCRYPT_TYPE.pET_NONE);
		packet.Serialize(cardUID);
		packet.Serialize((byte) type);

		return !packet.SendPacketEx() ? Result.Failed : Result.OK;
	}
	
	/// <summary>
	/// Stores the card's new training experience and the remaining TP balance.
	/// </summary>
	public static Result OnRecv_A_MYCLUB_CARD_EXPUP (PacketRead reader) {
		// 프로토콜 EncryptKey 해제
		Packet.Unlock(PROTOCOL_TYPE.R_MYCLUB_CARD_EXPUP);

		// 대기 UI 비활성화
		WaitingUI.Active(false);

		// 결과 처리
		Result res = new Result(reader);
		if (res.isOK) {
			int		cardUID 	= reader.ReadInt32();
			int		exp			= reader.ReadInt32();
			int		curExp		= reader.ReadInt32();
			long	tp			= reader.ReadInt64();

			PlayerBase card = myClubMgr.roster.FindCard(cardUID);
			// The exp field, not curExp, becomes the card's training experience; an unknown card
			// is skipped but TP is still updated.
			if (card != null)
				card.myClubInfo.training.SetExp(exp);

			userInfo.SetMoney(MoneyType.MyClubTP, tp);
		}

		return res;
	}

	/// <summary>
	/// Requests a training step for one card, naming the stat and detail stat it targets.
	/// </summary>
	public static Result OnSend_R_MYCLUB_CARD_TRAINING (int cardUID, int type, byte stat, byte detailStat) {
		// 전송 시도 시 패킷 잠금, 실패 시 즉시 반환
		if (!Packet.Lock(PROTOCOL_TYPE.R_MYCLUB_CARD_TRAINING)) {
			return Result.Locked;
		}

		// 대기 UI 활성화
		WaitingUI.Active(true);

		// 패킷 전송
		PacketWriter packet = netMgr.PacketEx(PROTOCOL_TYPE.R_MYCLUB_CARD_TRAINING, PACKET_ENCRYPT_TYPE.pET_NONE);
		packet.Serialize(cardUID);
		packet.Serialize((byte) type);
		packet.Serialize(stat);
		packet.Serialize(detailStat);

		return !packet.SendPacketEx() ? Result.Failed : Result.OK;
	}
	
	/// <summary>
	/// Applies a training result and fills trainingRes with the stat before and after so the caller
	/// can show the change.
	/// </summary>
	public static Result OnRecv_A_MYCLUB_CARD_TRAINING (PacketRead reader, ref CardTrainingResult trainingRes) {
		// 프로토콜 EncryptKey 해제
		Packet.Unlock(PROTOCOL_TYPE.R_MYCLUB_CARD_TRAINING);

		// 대기 UI 비활성화
		WaitingUI.Active(false);

		// 결과 처리
		Result res = new Result(reader);
		if (res.isOK) {
			// trainingRes is created on demand, so a caller may pass null and receive a new
			// instance.
			if (trainingRes == null)
				trainingRes = new CardTrainingResult();

			// The training type arrives as a byte but is widened to int to match the result field.
			int		trainingType	= reader.ReadByte();
			int		cardUID			= reader.ReadInt32();

			// isBreak is set locally to 0 rather than read, so trainingRes.isBreak is always false
			// and SetBreak always receives 0.
			byte	isBreak			= 0;
			byte	detailStat		= reader.ReadByte();
			byte	raiseCount		= reader.ReadByte();

			int		needTP			= reader.ReadInt32();
			long	tp				= reader.ReadInt64();
			int		skillPoint		= reader.ReadInt32();
			int		grade			= reader.ReadInt32();
			long	gold			= reader.ReadInt64();
			long	cash			= reader.ReadInt64();

			trainingRes.trainingType = trainingType;
			trainingRes.cardUID = cardUID;
			trainingRes.isBreak = isBreak == 0 ? false : true;
			trainingRes.detailStat = (PlayerDetailStat) detailStat;

			PlayerBase card = myClubMgr.roster.FindCard(cardUID);

			if (card != null) {
				// prevStat is read before the training status is raised, so prevStat and currStat
				// bracket the one-point increase.
				trainingRes.prevStat = card.GetStat(trainingRes.detailStat);

				// The detail stat gains one point; if prevStat was 40, currStat then reads the
				// value GetStat returns after the increase.
				card.myClubTrainingStatus.Add((PlayerDetailStat) detailStat, 1);

				// Experience is cleared after a training step, while the raise count comes from
				// the server.
				card.myClubInfo.training.SetExp(0);
				card.myClubInfo.training.SetBreak(isBreak);
				card.myClubInfo.training.SetCount(raiseCount);

				trainingRes.currStat = card.GetStat(trainingRes.detailStat);
			}

			userInfo.SetMoney(MoneyType.MyClubTP, tp);
			userInfo.SetMoney(MoneyType.Gold, gold);
			userInfo.SetMoney(MoneyType.Cash, cash);
		}

		return res;
	}
	#endregion

	#region Change
	/// <summary>
	/// Requests converting the listed cards into training points; the count is written as a short,
	/// so lists may be longer than 255.
	/// </summary>
	public static Result OnSend_R_MYCLUB_CARD_CHANGE_TRAINING (int type, List<int> lstUIDs) {
		// 전송 시도 시 패킷 잠금, 실패 시 즉시 반환
		if (!Packet.Lock(PROTOCOL_TYPE.R_MYCLUB_CARD_CHANGE_TRAINING)) {
			return Result.Locked;
		}

		// 대기 UI 활성화
		WaitingUI.Active(true);

		// 패킷 전송
		PacketWriter packet = netMgr.PacketEx(PROTOCOL_TYPE.R_MYCLUB_CARD_CHANGE_TRAINING, PACKET_ENCRYPT_TYPE.pET_NONE);
		packet.Serialize((short) lstUIDs.Count);
		for (int i = 0; i < lstUIDs.Count; ++i) {
			packet.Serialize(lstUIDs[i]);
		}

		return !packet.SendPacketEx() ? Result.Failed : Result.OK;
	}
	
	/// <summary>
	/// Returns the converted card UIDs through lst and the gained points through getPoint.
	/// </summary>
	public static Result OnRecv_A_MYCLUB_CARD_CHANGE_TRAINING (PacketRead reader, ref List<int> lst, ref int getPoint) {
		// 프로토콜 EncryptKey 해제
		Packet.Unlock(PROTOCOL_TYPE.R_MYCLUB_CARD_CHANGE_TRAINING);

		// 대기 UI 비활성화
		WaitingUI.Active(false);

		// 결과 처리
		Result res = new Result(reader);
		if (res.isOK) {
			int		point	= reader.ReadInt32();
			long	cash	= reader.ReadInt64();

			// The value read into cash is stored as the MyClubTP balance.
			userInfo.SetMoney(MoneyType.MyClubTP, cash);

			List<int> temp = new List<int>();
			// The UID list length is a short, matching the short count in the request.
			short length = reader.ReadInt16 ();

			for (int i = 0; i < length; ++i) {
				
				temp.Add (reader.ReadInt32 ());
			}
			// lst and getPoint are only assigned on success, so on failure the caller's values
			// stay unchanged.
			lst = temp;
			getPoint = point;
		}

		return res;
	}

	/// <summary>
	/// Requests converting the listed cards into skill points, with a short count like the training
	/// conversion.
	/// </summary>
	public static Result OnSend_R_MYCLUB_CARD_CHANGE_SKILLPOINT (List<int> lstUIDs) {
		// 전송 시도 시 패킷 잠금, 실패 시 즉시 반환
		if (!Packet.Lock(PROTOCOL_TYPE.R_MYCLUB_CARD_CHANGE_SKILLPOINT)) {
			return Result.Locked;
		}

		// 대기 UI 활성화
		WaitingUI.Active(true);

		// 패킷 전송
		PacketWriter packet = netMgr.PacketEx(PROTOCOL_TYPE.R_MYCLUB_CARD_CHANGE_SKILLPOINT, PACKET_ENCRYPT_TYPE.pET_NONE);
		packet.Serialize((short) lstUIDs.Count);
		for (int i = 0; i < lstUIDs.Count; ++i) {
			packet.Serialize(lstUIDs[i]);
		}


		return !packet.SendPacketEx() ? Result.Failed : Result.OK;
	}

	/// <summary>
	/// Reports the total skill points gained, the remaining balance and the converted UIDs.
	/// </summary>
	public static Result OnRecv_A_MYCLUB_CARD_CHANGE_SKILLPOINT (PacketRead reader, ref List<int> lst, ref int reward, ref int remain) {
		// 프로토콜 EncryptKey 해제
		Packet.Unlock(PROTOCOL_TYPE.R_MYCLUB_CARD_CHANGE_SKILLPOINT);

		// 대기 UI 비활성화
		WaitingUI.Active(false);

		// 결과 처리
		Result res = new Result(reader);
		if (res.isOK) {
			
			// The reward is the sum of two Int32 fields: 30 followed by 20 gives reward 50.
			reward		= reader.ReadInt32();
			reward = reward + reader.ReadInt32();
			remain	= reader.ReadInt32();
			
			// The remaining value becomes the MyClubSP balance before the UID list is read.
			userInfo.SetMoney(MoneyType.MyClubSP, remain);

			List<int> temp = new List<int>();
			short length = reader.ReadInt16 ();

			for (int i = 0; i < length; ++i) {
				
				temp.Add (reader.ReadInt32 ());
			}
			lst = temp;
		}

		return res;
	}

	/// <summary>
	/// Requests levelling up the skill in one slot of a card; the slot is sent as a byte.
	/// </summary>
	public static Result OnSend_R_MYCLUB_CARD_SKILL_LEVELUP (int cardUID, int slotIdx) {
		// 전송 시도 시 패킷 잠금, 실패 시 즉시 반환
		if (!Packet.Lock(PROTOCOL_TYPE.R_MYCLUB_CARD_SKILL_LEVELUP)) {
			return Result.Locked;
		}

		// 대기 UI 활성화
		WaitingUI.Active(true);

		// 패킷 전송
		PacketWriter packet = netMgr.PacketEx(PROTOCOL_TYPE.R_MYCLUB_CARD_SKILL_LEVELUP, PACKET_ENCRYPT_TYPE.pET_NONE);
		packet.Serialize(cardUID);
		packet.Serialize((byte) slotIdx);

		return !packet.SendPacketEx() ? Result.Failed : Result.OK;
	}
	
	/// <summary>
	/// Fills skillRes with the outcome of a skill level-up and, on success, rebuilds the card's
	/// attribute in that slot.
	/// </summary>
	public static Result OnRecv_A_MYCLUB_CARD_SKILL_LEVELUP (PacketRead reader, out CardSkillLevelUpResult skillRes) {
		// 프로토콜 EncryptKey 해제
		Packet.Unlock(PROTOCOL_TYPE.R_MYCLUB_CARD_SKILL_LEVELUP);

		// 대기 UI 비활성화
		WaitingUI.Active(false);

		// skillRes is created before the result is checked, so the caller always gets a non-null
		// object even when the request failed.
		skillRes = new CardSkillLevelUpResult();

		// 결과 처리
		Result res = new Result(reader);
		if (res.isOK) {
			int		cardUID			= reader.ReadInt32();
			byte	slotIdx			= reader.ReadByte();
			int		curSP			= reader.ReadInt32();
			int		useSP			= reader.ReadInt32();
			int		remainSP		= reader.ReadInt32();
			byte	result			= reader.ReadByte();
			int		nextSkillTID	= reader.ReadInt32();
			long	gold			= reader.ReadInt64();
			long	cash			= reader.ReadInt64();
			int		myClubSP		= reader.ReadInt32();

			skillRes.cardUID = cardUID;
			skillRes.slotIdx = slotIdx;
			skillRes.nextSkillTID = nextSkillTID;
			// useSkillPoint is taken from remainSP rather than useSP.
			skillRes.useSkillPoint = remainSP;
			// Any non-zero result byte counts as success.
			skillRes.isSuccess = result == 0 ? false : true;

			// 콜백 전 데이터 갱신
			PlayerBase card = myClubMgr.roster.FindCard(cardUID);
			// The attribute is only rebuilt when the level-up succeeded and the card is known,
			// then its stat bonus is re-added from the attribute totals.
			if (card != null && skillRes.isSuccess) {
				card.myClubInfo.attribute.Build(slotIdx, nextSkillTID);
				card.MyClubClearAddStat(MyClub.PlayerStatus.Attribute);
				card.MyClubAddStat(MyClub.PlayerStatus.Attribute, card.myClubInfo.attribute.GetStat());
			}

			// Balances are updated whether the level-up succeeded or not, since the server sends
			// them in both cases.
			userInfo.SetMoney(MoneyType.MyClubSP, myClubSP);
			userInfo.SetMoney(MoneyType.Gold, gold);
			userInfo.SetMoney(MoneyType.Cash, cash);
		}

		return res;
	}
	#endregion

	#region Upgrade
	/// <summary>
	/// Requests upgrading a card; type is sent as a byte.
	/// </summary>
	public static Result OnSend_R_MYCLUB_CARD_UPGRADE (int cardUID, int type) {
		// 전송 시도 시 패킷 잠금, 실패 시 즉시 반환
		if (!Packet.Lock(PROTOCOL_TYPE.R_MYCLUB_CARD_UPGRADE)) {
			return Result.Locked;
		}

		// 대기 UI 활성화
		WaitingUI.Active(true);

		// 패킷 전송
		PacketWriter packet = netMgr.PacketEx(PROTOCOL_TYPE.R_MYCLUB_CARD_UPGRADE, PACKET_ENCRYPT_TYPE.pET_NONE);
		packet.Serialize(cardUID);
		packet.Serialize((byte) type);

		return !packet.SendPacketEx() ? Result.Failed : Result.OK;
	}
	
	/// <summary>
	/// Applies a card upgrade: resets training and attribute bonuses, rebuilds attributes from the
	/// server's list and reapplies condition.
	/// </summary>
	public static Result OnRecv_A_MYCLUB_CARD_UPGRADE (PacketRead reader) {
		// 프로토콜 EncryptKey 해제
		Packet.Unlock(PROTOCOL_TYPE.R_MYCLUB_CARD_UPGRADE);

		// 대기 UI 비활성화
		WaitingUI.Active(false);

		// 결과 처리
		Result res = new Result(reader);
		if (res.isOK) {
			int								cardUID						= reader.ReadInt32();
			int								upgradePrice				= reader.ReadInt32();
			int								carCondition				= reader.ReadInt32();
			// The attribute list is read in full before the card lookup, so the reader reaches the
			// later fields even when the card is unknown.
			List<MyClub.Attribute>			lstAttr						= new List<MyClub.Attribute>();
			byte							attrCount					= reader.ReadByte();
			for (int i = 0; i < attrCount; ++i) {
				int attrType = reader.ReadByte();
				int attrValue = reader.ReadInt32();
				lstAttr.Add(new MyClub.Attribute(attrType, attrValue));
			}

			PlayerBase card = myClubMgr.roster.FindCard(cardUID);
			if (card != null) {
				// The value read as upgradePrice is passed both to SetPlayerData and to the
				// training upgrade along with the card kind.
				card.SetPlayerData(upgradePrice);

				card.myClubInfo.training.OnUpgrade(upgradePrice, card.cardKindTID);
				card.myClubInfo.training.Build(0, 0);

				// Attributes are reset and both bonus kinds cleared before rebuilding, so old
				// bonuses do not stack on the new ones.
				card.myClubInfo.attribute.Reset();
				card.MyClubClearAddStat(MyClub.PlayerStatus.Training);
				card.MyClubClearAddStat(MyClub.PlayerStatus.Attribute);

				for (int i = 0; i < lstAttr.Count; ++i) {
					card.myClubInfo.attribute.Build(lstAttr[i]);
				}
				// The attribute bonus is added once after all attributes are built, from their
				// combined stat.
				card.MyClubAddStat(MyClub.PlayerStatus.Attribute, card.myClubInfo.attribute.GetStat());

				// Condition is applied for the current day of the week from Utility.dayOfWeek.
				card.ApplyCondition(carCondition, 0, Manage.Utility.dayOfWeek);
			}

			// These two fields lie between the card data and the balances and must be read before
			// gold and cash.
			int restSecond		= reader.ReadInt32();
			int mercenaryTid	= reader.ReadInt32();
			long				gold					= reader.ReadInt64();
			long				cash					= reader.ReadInt64();
			
			userInfo.SetMoney(MoneyType.Gold	, gold);
			userInfo.SetMoney(MoneyType.Cash	, cash);
		}

		return res;
	}
	#endregion

	#region Management
	/// <summary>
	/// Requests locking or unlocking the listed cards; the flag and the count are each one byte.
	/// </summary>
	public static Result OnSend_R_MYCLUB_CARD_LOCK (int isLock, List<int> lst) {
		// 전송 시도 시 패킷 잠금, 실패 시 즉시 반환
		if (!Packet.Lock(PROTOCOL_TYPE.R_MYCLUB_CARD_LOCK)) {
			return Result.Locked;
		}

		// 대기 UI 활성화
		WaitingUI.Active(true);

		// 패킷 전송
		PacketWriter packet = netMgr.PacketEx(PROTOCOL_TYPE.R_MYCLUB_CARD_LOCK, PACKET_ENCRYPT_TYPE.pET_NONE);
		packet.Serialize((byte) isLock);
		packet.Serialize((byte) lst.Count);
		for (int i = 0; i < lst.Count; ++i) {
			packet.Serialize(lst[i]);
		}

		return !packet.SendPacketEx() ? Result.Failed : Result.OK;
	}
	
	/// <summary>
	/// Sets the lock flag on each listed card that exists locally.
	/// </summary>
	public static Result OnRecv_A_MYCLUB_CARD_LOCK (PacketRead reader) {
		// 프로토콜 EncryptKey 해제
		Packet.Unlock(PROTOCOL_TYPE.R_MYCLUB_CARD_LOCK);

		// 대기 UI 비활성화
		WaitingUI.Active(false);

		// 결과 처리
		Result res = new Result(reader);
		if (res.isOK) {
			// Only a byte equal to 1 means locked; any other value unlocks.
			bool isLock = reader.ReadByte() == 1 ? true : false;
			byte count = reader.ReadByte();

			for (int i = 0; i < count; ++i) {
				int cardUID = reader.ReadInt32();

				// The roster is reached through the MyClubManager singleton here instead of
				// myClubMgr; unknown UIDs are skipped.
				PlayerBase card = Singleton<MyClubManager>.Inst.roster.FindCard(cardUID);
				if (card != null)
					card.isLock = isLock;
			}
		}

		return res;
	}

	/// <summary>
	/// Requests restoring condition for the listed cards using an inventory item, sending item UID,
	/// item count, target condition and the card UIDs.
	/// </summary>
	public static Result OnSend_R_MYCLUB_CARD_CONDITION_RECOVERY(int invenUID, int itemCount, int condition, List<int> lst)
	{
		// 전송 시도 시 패킷 잠금, 실패 시 즉시 반환
		if (!Packet.Lock(PROTOCOL_TYPE.R_MYCLUB_CARD_CONDITION_RECOVERY))
		{
			return Result.Locked;
		}

		// 대기 UI 활성화
		WaitingUI.Active(true);

		// 패킷 전송
		PacketWriter packet = netMgr.PacketEx(PROTOCOL_TYPE.R_MYCLUB_CARD_CONDITION_RECOVERY, PACKET_ENCRYPT_TYPE.pET_NONE);
		packet.Serialize(invenUID);
		packet.Serialize(itemCount);
		packet.Serialize((byte)condition);
		packet.Serialize((byte) lst.Count);
		for (int i = 0; i < lst.Count; ++i)
		{
			packet.Serialize(lst[i]);
		}

		return !packet.SendPacketEx() ? Result.Failed : Result.OK;
	}

	/// <summary>
	/// Consumes the used items, refreshes condition for each listed card and returns every reported
	/// UID through cardUIDs.
	/// </summary>
	public static Result OnRecv_A_MYCLUB_CARD_CONDITION_RECOVERY(PacketRead reader, out List<int> cardUIDs)
	{
		// 프로토콜 EncryptKey 해제
		Packet.Unlock(PROTOCOL_TYPE.R_MYCLUB_CARD_CONDITION_RECOVERY);

		// 대기 UI 비활성화
		WaitingUI.Active(false);

		// cardUIDs is created before the result check, so the caller receives an empty list when
		// the request failed.
		cardUIDs = new List<int>();

		// 결과 처리
		Result res = new Result(reader);
		if (res.isOK)
		{
			int itemUID = reader.ReadInt32();
			int useCount = reader.ReadInt32();
			// The item quantity is reduced by the count the server reports, not the count
			// requested.
			itemMgr.UseItem(itemUID, useCount);

			int setCondition = reader.ReadByte();
			byte count = reader.ReadByte();
			for (int i = 0; i < count; ++i)
			{
				int cardUID = reader.ReadInt32();
				int todayOfWeek = reader.ReadByte();
				var playerBase = myClubMgr.roster.FindCard(cardUID);
				if (playerBase != null)
					playerBase.ApplyCondition(setCondition, todayOfWeek, (int) playerBase.condition.today);

				// The UID is added even when the card is not found locally, so the list matches
				// the server's reply.
				cardUIDs.Add(cardUID);
			}

			// The final item count must still be read to consume the last field of the reply.
			int itemCount = reader.ReadInt32();
		}

		return res;
	}
	#endregion
}
}
