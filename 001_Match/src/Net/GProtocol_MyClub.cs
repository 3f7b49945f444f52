/*
 * Sends requests to the game server and applies its replies for the club's patch and uniform
 * items, player-card combining, and scouting. Each request and reply form a pair. The send method
 * takes a lock for its protocol type, shows the waiting UI, writes any arguments and sends. The
 * matching receive method releases that lock, hides the waiting UI and builds a Result from the
 * reader; only on success does it read the payload, field by field, in the exact order the server
 * wrote it. Replies update shared state in itemMgr, myClubMgr (roster, tradeData, faData) and
 * userInfo. Combining runs as info, then an attempt, optional retries, and finally recruit, which
 * clears tradeData.
 */
using System;
using System.Collections.Generic;
using Prota;
using Prota.Unity;
using Sqlite;
using Userhabit;
using Net.Threading;

using Manager;
using Manager.Factory;
using Manager.Data;
using Manage.Listener;
using Manage.Notification;
using Manage.Account;
using Manage.Security;
using Manage.Web;
using Manage.FBInvite;
using Manage.Tips;

using Utility = Manage.Utility;


namespace Net
{
	public partial class GProtocol
	{
		#region =============================== Client통신 - 마이클럽 =============================

		#region ========================= 마이클럽 패치 장착/신청 =========================

		/// <summary>
		/// 패치 장비 착용을 요청한다.
		/// </summary>
		/// <param name="uID">UID.</param>
		public static Result OnSend_R_MYCLUB_PATCH_EQUIP(int uID)
		{
			// While a request of this type is outstanding, a second call returns Result.Locked
			// without sending; the lock is held until OnRecv_A_MYCLUB_PATCH_EQUIP unlocks it.
			if (Packet.Lock(PROTOCOL_TYPE.R_MYCLUB_PATCH_EQUIP) == false)
				return Result.Locked;

			WaitingUI.Active(true);

			// Packets are built unencrypted; the item UID is the whole payload.
			PacketWriter packet = netMgr.PacketEx(PROTOCOL_TYPE.R_MYCLUB_PATCH_EQUIP, PACKET_ENCRYPT_TYPE.pET_NONE);

			packet.Serialize(uID);

			// A true return only means the packet went out; the outcome of the equip arrives later
			// through the receive handler.
			bool isOK = packet.SendPacketEx(false);
			if (isOK == false)
			{
				Packet.Unlock(PROTOCOL_TYPE.R_MYCLUB_PATCH_EQUIP);
				WaitingUI.Active(false);
				return Result.Failed;
			}

			return Result.OK;
		}

		/// <summary>
		/// 패치 장비 착용 요청에 대한 응답이 왔다.
		/// </summary>
		/// <param name="reader">Reader.</param>
		public static Result OnRecv_A_MYCLUB_PATCH_EQUIP(PacketRead reader)
		{
			// The lock is released before the result is checked, so a failed reply still lets a
			// new equip request go out.
			Packet.Unlock(PROTOCOL_TYPE.R_MYCLUB_PATCH_EQUIP);

			WaitingUI.Active(false);

			// Result consumes the status at the head of the stream; the payload below is read only
			// when it reports success.
			Result result = new Result(reader);

			if (result.isOK)
			{

				// All seven fields are read in the server's order so the reader stays aligned with
				// the deletion fields that follow, even though only some of them are applied.
				int clothItemUID = reader.ReadInt32();             // 패치아이템 UID
				int clothExpireTime = reader.ReadInt32();          // 패치아이템 유효시간
               int currentTime = reader.ReadInt32();              // 서버 시간
				byte newChangeExpireTime = reader.ReadByte();		// 패치아이템의 유효시간 업데이트 여부
				int newExpireTime = reader.ReadInt32();				// 패치아이템의 변경된 유효시간

				byte isDelete = reader.ReadByte();                 // 패치아이템 삭제여부
				int deleteItemUID = reader.ReadInt32();            //삭제된 패치아이템 UID

				// If the item is not in the local inventory this is null, and both the expiry
				// update and the equip change are skipped; a deletion is still applied.
				ItemBase itemBase = itemMgr.GetItemByUID(clothItemUID);


				// Only a flag of exactly 1 applies the new expiry; the flag itself is also passed
				// to SetExprie along with the new time.
				if (newChangeExpireTime == 1 && itemBase != null)
				{
					itemBase.itemUnit.SetExprie(newChangeExpireTime, newExpireTime);
				}
				if (itemBase != null) {

					// The current patch is unequipped before the new one is equipped, so the team
					// ends up holding clothItemUID in the patch slot.
					myClubMgr.TeamUnEquip(MyClub.EquipType.Patch);
					myClubMgr.TeamOnEquip(MyClub.EquipType.Patch, clothItemUID);
				}


				// deleteItemUID is always read, but it is only acted on when isDelete is exactly
				// 1.
				if (isDelete == 1)
				{
					itemMgr.DelItem(deleteItemUID);
				}
			}

			return result;
		}
		#endregion


		#region ========================= 마이클럽 패치 장착해제/신청 =========================

		/// <summary>
		/// 패치 장비 착용 해제을 요청한다.
		/// </summary>
		public static Result OnSend_R_MYCLUB_PATCH_UNEQUIP()
		{
			// Same locking as the equip request, under its own protocol type, so equip and unequip
			// can be pending at the same time.
			if (Packet.Lock(PROTOCOL_TYPE.R_MYCLUB_PATCH_UNEQUIP) == false)
				return Result.Locked;

			WaitingUI.Active(true);

			PacketWriter packet = netMgr.PacketEx(PROTOCOL_TYPE.R_MYCLUB_PATCH_UNEQUIP, PACKET_ENCRYPT_TYPE.pET_NONE);


			// The request carries nothing but its protocol type.
			bool isOK = packet.SendPacketEx(false);
			if (isOK == false)
			{
				Packet.Unlock(PROTOCOL_TYPE.R_MYCLUB_PATCH_UNEQUIP);
				WaitingUI.Active(false);
				return Result.Failed;
			}

			return Result.OK;
		}

		/// <summary>
		/// 패치 착용 해제 요청에 대한 응답이 왔다.
		/// </summary>
		/// <param name="reader">Reader.</param>
		public static Result OnRecv_A_MYCLUB_PATCH_UNEQUIP(PacketRead reader)
		{
			Packet.Unlock(PROTOCOL_TYPE.R_MYCLUB_PATCH_UNEQUIP);

			WaitingUI.Active(false);

			Result result = new Result(reader);

			if (result.isOK)
			{

				// The deletion is applied first; the patch is then unequipped on every successful
				// reply, whether or not anything was deleted.
				byte isDelete = reader.ReadByte();      // 패치아이템 삭제여부
				int deleteItemUID = reader.ReadInt32(); //삭제된 패치아이템 UID

				if (isDelete == 1)
				{
					itemMgr.DelItem(deleteItemUID);
				}

                myClubMgr.TeamUnEquip(MyClub.EquipType.Patch);

			}

			return result;
		}

		#endregion
		


		#region ========================= 마이클럽 유니폼 장착/신청 =========================

		/// <summary>
		/// 유니폼 장비 착용을 요청한다.
		/// </summary>
		/// <param name="uID">UID.</param>
		public static Result OnSend_R_MYCLUB_UNIFORM_EQUIP(int uID)
		{
			// Same flow as the patch equip request, locked under the uniform protocol type.
			if (Packet.Lock(PROTOCOL_TYPE.R_MYCLUB_UNIFORM_EQUIP) == false)
				return Result.Locked;

			WaitingUI.Active(true);

			PacketWriter packet = netMgr.PacketEx(PROTOCOL_TYPE.R_MYCLUB_UNIFORM_EQUIP, PACKET_ENCRYPT_TYPE.pET_NONE);

			packet.Serialize(uID);

			bool isOK = packet.SendPacketEx(false);
			if (isOK == false)
			{
				Packet.Unlock(PROTOCOL_TYPE.R_MYCLUB_UNIFORM_EQUIP);
				WaitingUI.Active(false);
				return Result.Failed;
			}

			return Result.OK;
		}

		/// <summary>
		/// 유니폼 장비 착용 요청에 대한 응답이 왔다.
		/// </summary>
		/// <param name="reader">Reader.</param>
		public static Result OnRecv_A_MYCLUB_UNIFORM_EQUIP(PacketRead reader)
		{
			// Unlocking first means any reply, success or not, frees the uniform equip request for
			// reuse.
			Packet.Unlock(PROTOCOL_TYPE.R_MYCLUB_UNIFORM_EQUIP);

			WaitingUI.Active(false);

			Result result = new Result(reader);

			if (result.isOK)
			{

				// The payload matches the patch equip reply field for field, and every field is
				// read to keep the reader aligned.
				int clothItemUID = reader.ReadInt32();             // 유니폼아이템 UID
				int clothExpireTime = reader.ReadInt32();          // 유니폼아이템 유효시간
				int currentTime = reader.ReadInt32();              // 서버 시간
				byte newChangeExpireTime = reader.ReadByte();		// 유니폼아이템의 유효시간 업데이트 여부
				int newExpireTime = reader.ReadInt32();				// 유니폼아이템의 변경된 유효시간

				byte isDelete = reader.ReadByte();                 // 유니폼아이템 삭제여부
				int deleteItemUID = reader.ReadInt32();            //삭제된 유니폼아이템 UID

				// A null lookup skips both the expiry update and the equip change, leaving the
				// current uniform in place.
				ItemBase itemBase = itemMgr.GetItemByUID(clothItemUID);


				if (newChangeExpireTime == 1 && itemBase != null)
				{
					itemBase.itemUnit.SetExprie(newChangeExpireTime, newExpireTime);

				}
				if (itemBase != null) {

					// Unequipping before equipping leaves clothItemUID as the team's uniform.
					myClubMgr.TeamUnEquip(MyClub.EquipType.Uniform);
					myClubMgr.TeamOnEquip(MyClub.EquipType.Uniform, clothItemUID);
				}

				// Deletion runs whether or not the equipped item was found locally.
				if (isDelete == 1)
				{
					itemMgr.DelItem(deleteItemUID);
				}
			}

			return result;
		}
		#endregion


		#region ========================= 마이클럽 유니폼 장착해제/신청 =========================

		/// <summary>
		/// 유니폼 장비 착용 해제을 요청한다.
		/// </summary>
		public static Result OnSend_R_MYCLUB_UNIFORM_UNEQUIP()
		{
			// Locks the uniform unequip protocol; the request has no payload.
			if (Packet.Lock(PROTOCOL_TYPE.R_MYCLUB_UNIFORM_UNEQUIP) == false)
				return Result.Locked;

			WaitingUI.Active(true);

			PacketWriter packet = netMgr.PacketEx(PROTOCOL_TYPE.R_MYCLUB_UNIFORM_UNEQUIP, PACKET_ENCRYPT_TYPE.pET_NONE);


			bool isOK = packet.SendPacketEx(false);
			if (isOK == false)
			{
				Packet.Unlock(PROTOCOL_TYPE.R_MYCLUB_UNIFORM_UNEQUIP);
				WaitingUI.Active(false);
				return Result.Failed;
			}

			return Result.OK;
		}

		/// <summary>
		/// 유니폼 착용 해제 요청에 대한 응답이 왔다.
		/// </summary>
		/// <param name="reader">Reader.</param>
		public static Result OnRecv_A_MYCLUB_UNIFORM_UNEQUIP(PacketRead reader)
		{
			Packet.Unlock(PROTOCOL_TYPE.R_MYCLUB_UNIFORM_UNEQUIP);

			WaitingUI.Active(false);

			Result result = new Result(reader);

			if (result.isOK)
			{
				// Both fields are always read; only a value of 1 deletes deleteItemUID.
				byte isDelete = reader.ReadByte();      // 유니폼아이템 삭제여부
				int deleteItemUID = reader.ReadInt32(); //삭제된 유니폼아이템 UID

				if (isDelete == 1)
				{
					itemMgr.DelItem(deleteItemUID);
				}
				// The uniform is unequipped on every successful reply.
				myClubMgr.TeamUnEquip(MyClub.EquipType.Uniform);

			}

			return result;
		}
		#endregion



	#region ========================= 마이클럽 합성 =========================

#region 합성정보

		/// <summary>
		/// 합성 정보를 요청한다.
		/// </summary>
		public static Result OnSend_R_MYCLUB_COMBINATE_INFO()
		{
			// Requests the current combine state; the reply fills tradeData and the retry count.
			if (Packet.Lock(PROTOCOL_TYPE.R_MYCLUB_COMBINATE_INFO) == false)
				return Result.Locked;
			
			WaitingUI.Active(true);

			PacketWriter packet = netMgr.PacketEx(PROTOCOL_TYPE.R_MYCLUB_COMBINATE_INFO, PACKET_ENCRYPT_TYPE.pET_NONE);

			bool isOK = packet.SendPacketEx(false);

			if (isOK == false)
			{
				Packet.Unlock(PROTOCOL_TYPE.R_MYCLUB_COMBINATE_INFO);
				WaitingUI.Active(false);
				return Result.Failed;
			}

			return Result.OK;
		}

		/// <summary>
		/// 합성 정보에 대한 응답이 왔다.
		/// </summary>
		/// <param name="reader">Reader.</param>
		public static Result OnRecv_A_MYCLUB_COMBINATE_INFO(PacketRead reader)
		{
			Packet.Unlock(PROTOCOL_TYPE.R_MYCLUB_COMBINATE_INFO);

			WaitingUI.Active(false);

			Result result = new Result(reader);

			if (result.isOK)
			{
				// tradeType1 and tradeType2 act as flags. A nonzero tradeType1 passes expectRegen
				// through and zero stores 0; a nonzero tradeType2 becomes true. For example,
				// tradeType1 = 0 with expectRegen = 500 stores 0 and a false or true flag from
				// tradeType2.
				byte tradeType1 = reader.ReadByte();
				byte tradeType2 = reader.ReadByte();
				byte leftRetryCount = reader.ReadByte();
				int expectRegen = reader.ReadInt32();

				myClubMgr.tradeData.SetResult((tradeType1 > 0 ? expectRegen : 0), tradeType2 > 0 ? true : false);
				// The remaining retry count is taken straight from the reply; it is later
				// refreshed by each retry.
				myClubMgr.tradeData.SetRetryCount(leftRetryCount);
			}

			return result;
		}

#endregion

#region 합성

		/// <summary>
		/// 합성 시도를 요청한다.
		/// </summary>
		/// <param name="srcPlayers">Src players.</param>
		/// <param name="tradeType">Trade type.</param>
		public static Result OnSend_R_MYCLUB_COMBINATE(List<PlayerBase> srcPlayers, byte tradeType)
		{
			// srcPlayers must not be null; its Count is read before anything is written.
			if (Packet.Lock(PROTOCOL_TYPE.R_MYCLUB_COMBINATE) == false)
				return Result.Locked;

			WaitingUI.Active(true);

			PacketWriter packet = netMgr.PacketEx(PROTOCOL_TYPE.R_MYCLUB_COMBINATE, PACKET_ENCRYPT_TYPE.pET_NONE);

			// The count goes out as a single byte ahead of the card UIDs. For example, three
			// players produce 3, then three cardUID values, then tradeType.
			int cnt = srcPlayers.Count;
			packet.Serialize((byte)cnt);
			for (int i = 0; i < cnt; ++i)
				packet.Serialize(srcPlayers[i].cardUID);
			packet.Serialize(tradeType);

			bool isOK = packet.SendPacketEx(false);

			if (isOK == false)
			{
				Packet.Unlock(PROTOCOL_TYPE.R_MYCLUB_COMBINATE);
				WaitingUI.Active(false);
				return Result.Failed;
			}

			return Result.OK;
		}

		/// <summary>
		/// 합성 시도에 대한 응답이 왔다.
		/// </summary>
		/// <param name="reader">Reader.</param>
		public static Result OnRecv_A_MYCLUB_COMBINATE(PacketRead reader)
		{
			Packet.Unlock(PROTOCOL_TYPE.R_MYCLUB_COMBINATE);

			WaitingUI.Active(false);

			Result result = new Result(reader);

			if (result.isOK)
			{
				// The removed card UIDs come first in the reply, and each card leaves the roster
				// as soon as it is read.
				byte cnt = reader.ReadByte();
				for (int i = 0; i < cnt; ++i)
				{
					int removeCardUID = reader.ReadInt32();
					myClubMgr.roster.RemoveCard(removeCardUID);
				}

				// These five fields are read in order to reach the two balances; only price and
				// isChampion are applied.
				byte tradeType = reader.ReadByte();
				byte isChampion = reader.ReadByte();
				int price = reader.ReadInt32();
				int tournamentFee = reader.ReadInt32();
				int trainingPoint = reader.ReadInt32();

				long money1 = reader.ReadInt64();
				long money2 = reader.ReadInt64();

				// tradeData gets the price and the champion flag. The balances replace the user's
				// gold and cash with the server's totals rather than adding a change.
				myClubMgr.tradeData.SetResult(price, isChampion > 0 ? true : false);
				userInfo.SetMoney(MoneyType.Gold, money1);
				userInfo.SetMoney(MoneyType.Cash, money2);
			}

			return result;
		}

#endregion

#region 합성 다시하기
		/// <summary>
		/// 과정 재 합성을 요청한다.
		/// </summary>
		public static Result OnSend_R_MYCLUB_COMBINATE_RETRY()
		{
			// A retry request sends no cards; the server acts on the combine already in progress.
			if (Packet.Lock(PROTOCOL_TYPE.R_MYCLUB_COMBINATE_RETRY) == false)
				return Result.Locked;

			WaitingUI.Active(true);

			PacketWriter packet = netMgr.PacketEx(PROTOCOL_TYPE.R_MYCLUB_COMBINATE_RETRY, PACKET_ENCRYPT_TYPE.pET_NONE);

			bool isOK = packet.SendPacketEx(false);

			if (isOK == false)
			{
				Packet.Unlock(PROTOCOL_TYPE.R_MYCLUB_COMBINATE_RETRY);
				WaitingUI.Active(false);
				return Result.Failed;
			}

			return Result.OK;
		}

		/// <summary>
		/// 과정 재 합성 시도에 대한 응답이 왔다.
		/// </summary>
		/// <param name="reader">Reader.</param>
		public static Result OnRecv_A_MYCLUB_COMBINATE_RETRY(PacketRead reader)
		{
			Packet.Unlock(PROTOCOL_TYPE.R_MYCLUB_COMBINATE_RETRY);

			WaitingUI.Active(false);

			Result result = new Result(reader);

			if (result.isOK)
			{
				// The retry reply carries no card list and no champion flag. SetResult always
				// receives false here, and the retry count is refreshed from the reply.
				int price = reader.ReadInt32();
				byte leftRetryCount = reader.ReadByte();
				int tournamentFee = reader.ReadInt32();
				int trainingPoint = reader.ReadInt32();

				long money1 = reader.ReadInt64();
				long money2 = reader.ReadInt64();

				myClubMgr.tradeData.SetResult(price, false);
				myClubMgr.tradeData.SetRetryCount(leftRetryCount);
				userInfo.SetMoney(MoneyType.Gold, money1);
				userInfo.SetMoney(MoneyType.Cash, money2);
			}

			return result;
		}

#endregion

#region 선수 등록

		/// <summary>
		/// 합성 시 선수 등록을 요청한다.
		/// </summary>
		public static Result OnSend_R_MYCLUB_COMBINATE_RECRUIT()
		{
			// Finishes a combine by asking the server to sign the resulting card; it carries no
			// payload.
			if (Packet.Lock(PROTOCOL_TYPE.R_MYCLUB_COMBINATE_RECRUIT) == false)
				return Result.Locked;

			WaitingUI.Active(true);

			PacketWriter packet = netMgr.PacketEx(PROTOCOL_TYPE.R_MYCLUB_COMBINATE_RECRUIT, PACKET_ENCRYPT_TYPE.pET_NONE);

			bool isOK = packet.SendPacketEx(false);

			if (isOK == false)
			{
				Packet.Unlock(PROTOCOL_TYPE.R_MYCLUB_COMBINATE_RECRUIT);
				WaitingUI.Active(false);
				return Result.Failed;
			}

			return Result.OK;
		}

		/// <summary>
		/// 합성 시 선수 등록에 대한 응답이 왔다.
		/// </summary>
		/// <param name="reader">Reader.</param>
		public static Result OnRecv_A_MYCLUB_COMBINATE_RECRUIT(PacketRead reader, out PlayerBase tradingCard)
		{
			Packet.Unlock(PROTOCOL_TYPE.R_MYCLUB_COMBINATE_RECRUIT);

			WaitingUI.Active(false);
			// The out parameter is set to null before any return, so a failed Result still leaves
			// it defined.
			tradingCard = null;

			Result result = new Result(reader);

			if (result.isOK)
			{
				int addCardTID = reader.ReadInt32();
				int addCardUID = reader.ReadInt32();
				int addExperience = reader.ReadInt32();

				// 만약 기존 동일 카드가 없으면
				if (result.returnCode != ReturnCode.S_PLAYER_IS_MAILSEND)
				{
					// With any success code other than S_PLAYER_IS_MAILSEND, the card is built
					// through the roster's BuildToInven. With that code it is built through
					// PlayerFactory instead.
					tradingCard = myClubMgr.roster.BuildToInven(addCardUID, addCardTID);
				}
				else
				{
					tradingCard = PlayerFactory.BuildNewCard(addCardUID, addCardTID);
				}

				// A null card turns the reply into ClientResult.FAILED and returns early. In that
				// case the three attribute values stay unread and tradeData is not cleared.
				if (tradingCard == null)
				{
					result.SetClientResult(ClientResult.FAILED);
					return result;
				}

				tradingCard.MyClubInfoInit();

				// 훈련 및 경험치 초기화
				tradingCard.myClubInfo.training.Build(0, 0);
				tradingCard.ApplyCondition(addExperience, 0, Utility.dayOfWeek);

				// 종합 등급 초기화
				for (int i = 0; i < 3; ++i)
				{
					byte grade = (byte)(i);
					int statValue = reader.ReadInt32();
					tradingCard.myClubInfo.attribute.Build((int)grade, statValue);
				}
					
				// Clearing tradeData ends the combine cycle; this is reached only when the card
				// was built.
				myClubMgr.tradeData.Clear();
			}

			return result;
		}
#endregion

#endregion



#region ========================= 선수 스카우트 =========================

#region 스카우트 정보

		/// <summary>
		/// 스카우트 정보을 요청한다.
		/// </summary>
		public static Result OnSend_R_MYCLUB_SCOUT_INFO()
		{
			// Requests the scout slots and their timer; the reply rebuilds faData.
			if (Packet.Lock(PROTOCOL_TYPE.R_MYCLUB_SCOUT_INFO) == false)
				return Result.Locked;
			
			WaitingUI.Active(true);

			PacketWriter packet = netMgr.PacketEx(PROTOCOL_TYPE.R_MYCLUB_SCOUT_INFO, PACKET_ENCRYPT_TYPE.pET_NONE);

			bool isOK = packet.SendPacketEx(false);

			if (isOK == false)
			{
				Packet.Unlock(PROTOCOL_TYPE.R_MYCLUB_SCOUT_INFO);
				WaitingUI.Active(false);
				return Result.Failed;
			}

			return Result.OK;
		}

		/// <summary>
		/// 스카우트 정보에 대한 응답이 왔다.
		/// </summary>
		/// <param name="reader">Reader.</param>
		public static Result OnRecv_A_MYCLUB_SCOUT_INFO(PacketRead reader)
		{
			Packet.Unlock(PROTOCOL_TYPE.R_MYCLUB_SCOUT_INFO);

			WaitingUI.Active(false);

			Result result = new Result(reader);

			if (result.isOK) 
			{
				// faData is cleared before the slots are reopened from this reply, so stale slot
				// state does not mix with the new list.
				myClubMgr.faData.Clear();

				int expireTime = reader.ReadInt32();
				myClubMgr.SetFAExpireTimer(expireTime);

				// isUpdateSlot is read to keep the stream aligned before the slot count.
				byte isUpdateSlot = reader.ReadByte();
				byte slotCount = reader.ReadByte();
				// Each slot entry takes 15 bytes (1 + 4 + 1 + 1 + 8). An isRecruited byte of 0
				// becomes false and any other value becomes true.
				for (int i = 0; i < slotCount; ++i) 
				{
					byte slotNo = reader.ReadByte();
					int recruitPrice = reader.ReadInt32();
					byte isRecruited = reader.ReadByte();
					MoneyType moneyType = (MoneyType)reader.ReadByte();
					long extendPrice = reader.ReadInt64();

					myClubMgr.OnOpenFASlot(slotNo, recruitPrice, moneyType, extendPrice, isRecruited == 0 ? false : true);
				}
			}

			return result;
		}

#endregion

#region 스카우트 슬롯 확장

		/// <summary>
		/// 스카우트 슬롯 확장 정보을 요청한다.
		/// </summary>
		public static Result OnSend_R_MYCLUB_SCOUT_SLOTEXTEND(int slotNo)
		{
			if (Packet.Lock(PROTOCOL_TYPE.R_MYCLUB_SCOUT_SLOTEXTEND) == false)
				return Result.Locked;
			
			WaitingUI.Active(true);

			PacketWriter packet = netMgr.PacketEx(PROTOCOL_TYPE.R_MYCLUB_SCOUT_SLOTEXTEND, PACKET_ENCRYPT_TYPE.pET_NONE);

			// The slot number is sent as one byte.
			packet.Serialize((byte)slotNo);

			bool isOK = packet.SendPacketEx(false);

			if (isOK == false)
			{
				Packet.Unlock(PROTOCOL_TYPE.R_MYCLUB_SCOUT_SLOTEXTEND);
				WaitingUI.Active(false);
				return Result.Failed;
			}

			return Result.OK;
		}

		/// <summary>
		/// 스카우트 슬롯 확장 정보에 대한 응답이 왔다.
		/// </summary>
		/// <param name="reader">Reader.</param>
		public static Result OnRecv_A_MYCLUB_SCOUT_SLOTEXTEND(PacketRead reader)
		{
			Packet.Unlock(PROTOCOL_TYPE.R_MYCLUB_SCOUT_SLOTEXTEND);

			WaitingUI.Active(false);

			Result result = new Result(reader);

			if (result.isOK) 
			{
				// The opened slot is passed to OnOpenFASlot with isRecruited false. The two slot
				// counts are read to reach the balances that follow.
				byte slotNo = reader.ReadByte();
				int recruitPrice = reader.ReadInt32();
				MoneyType moneyType = (MoneyType)reader.ReadByte();
				long extendPrice = reader.ReadInt64();

				int activeSlotCount = reader.ReadInt32();
				int maxSlotCount = reader.ReadInt32();

				long money1 = reader.ReadInt64();
				long money2 = reader.ReadInt64();

				myClubMgr.OnOpenFASlot(slotNo, recruitPrice, moneyType, extendPrice, false);
				// The balances replace the user's gold and cash with the server's totals after
				// paying for the extension.
				userInfo.SetMoney(MoneyType.Gold, money1);
				userInfo.SetMoney(MoneyType.Cash, money2);
			}

			return result;
		}

#endregion

#region 선수 스카우트

		/// <summary>
		/// 스카우트 선수 등록을 요청한다.
		/// </summary>
		/// <param name="slotNo">Slot no.</param>
		public static Result OnSend_R_MYCLUB_SCOUT_RECRUIT(int slotNo)
		{
			if (Packet.Lock(PROTOCOL_TYPE.R_MYCLUB_SCOUT_RECRUIT) == false)
				return Result.Locked;

			WaitingUI.Active(true);

			PacketWriter packet = netMgr.PacketEx(PROTOCOL_TYPE.R_MYCLUB_SCOUT_RECRUIT, PACKET_ENCRYPT_TYPE.pET_NONE);
			// The slot number is sent as one byte.
			packet.Serialize((byte)slotNo);

			bool isOK = packet.SendPacketEx(false);

			if (isOK == false)
			{
				Packet.Unlock(PROTOCOL_TYPE.R_MYCLUB_SCOUT_RECRUIT);
				WaitingUI.Active(false);
				return Result.Failed;
			}

			return Result.OK;
		}

		/// <summary>
		/// 스카우트 선수 등록에 대한 응답이 왔다.
		/// </summary>
		/// <param name="reader">Reader.</param>
		public static Result OnRecv_A_MYCLUB_SCOUT_RECRUIT(PacketRead reader, out PlayerBase pBase)
		{
			Packet.Unlock(PROTOCOL_TYPE.R_MYCLUB_SCOUT_RECRUIT);

			WaitingUI.Active(false);
			// pBase is set to null first, so every return path leaves it defined.
			pBase = null;

			Result result = new Result(reader);

			if (result.isOK)
			{
				byte slotNo = reader.ReadByte();
				// The slot is marked bought before the card is built, so it stays marked even if
				// the build below fails.
				myClubMgr.OnBuyFAPlayer(slotNo);


				int addCardTID = reader.ReadInt32();
				int addCardUID = reader.ReadInt32();
				int addExperience = reader.ReadInt32();

				// 만약 기존 동일 카드가 없으면
				if (result.returnCode != ReturnCode.S_PLAYER_IS_MAILSEND)
				{
					// The same rule as in the combine recruit: S_PLAYER_IS_MAILSEND selects
					// PlayerFactory, and any other success code builds the card through the
					// roster.
					pBase = myClubMgr.roster.BuildToInven(addCardUID, addCardTID);
				}
				else
				{
					pBase = PlayerFactory.BuildNewCard(addCardUID, addCardTID);
				}

				if (pBase == null)
				{
					// The early return leaves the attributes, price, chance and balances unread.
					result.SetClientResult(ClientResult.FAILED);
					return result;
				}

				pBase.MyClubInfoInit();

				// Here the experience is applied before training is built, the reverse of the
				// order used in the combine recruit handler.
				pBase.ApplyCondition(addExperience, 0, Utility.dayOfWeek);
				pBase.myClubInfo.training.Build(0, 0);


				// 종합 등급 초기화
				List<MyClub.Attribute> tempStat = new List<MyClub.Attribute>(3);
				// Three attribute values are read, one for each grade index 0 to 2.
				for (int i = 0; i < 3; ++i)
				{
					byte grade = (byte)(i);
					int statValue = reader.ReadInt32();
					pBase.myClubInfo.attribute.Build((int)grade, statValue);
				}

				// price and remainChance come before the balances and are read to reach them.
				int price= reader.ReadInt32();
				int remainChance = reader.ReadInt32();

                
                long money1 = reader.ReadInt64();
				long money2 = reader.ReadInt64();
				// Gold and cash are replaced with the server's totals after the signing cost.
				userInfo.SetMoney(MoneyType.Gold, money1);
				userInfo.SetMoney(MoneyType.Cash, money2);
			}

			return result;
		}
		#endregion

		#endregion

		#endregion // ========= - 마이클럽 ===========================================


	}
}
