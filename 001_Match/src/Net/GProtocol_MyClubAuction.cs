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
		#region ========================= 마이클럽 경매장 =========================

		#region 등록 선수경매 정보

		/// <summary>
		/// 등록 선수경매 정보를 요청한다.
		/// </summary>
		public static Result OnSend_R_AUCTION_REGIST_COUNT()
		{
			if (Packet.Lock(PROTOCOL_TYPE.R_AUCTION_REGIST_COUNT) == false)
				return Result.Locked;

			WaitingUI.Active(true);

			PacketWriter packet = netMgr.PacketEx(PROTOCOL_TYPE.R_AUCTION_REGIST_COUNT, PACKET_ENCRYPT_TYPE.pET_NONE);

			bool isOK = packet.SendPacketEx(false);
			if (isOK == false)
				return Result.Failed;

			return Result.OK;
		}

		/// <summary>
		/// 등록 선수경매 정보에 대한 응답이 왔다.
		/// </summary>
		/// <param name="reader">Reader.</param>
		public static Result OnRecv_A_AUCTION_REGIST_COUNT(PacketRead reader)
		{
			Packet.Unlock(PROTOCOL_TYPE.R_AUCTION_REGIST_COUNT);

			WaitingUI.Active(false);

			Result result = new Result(reader);

			if (result.isOK)
			{
				int remainCount = reader.ReadInt32();
				myClubMgr.auctionMgr.remainRegistCount = remainCount;

#if UNITY_EDITOR
				UnityEngine.Debug.Log("OnRecv_A_AUCTION_REGIST_COUNT remainCount:" + remainCount);
#endif
			}

			return result;
		}
		#endregion

		#region 기본 선수경매 리스트

		/// <summary>
		/// 기본 선수경매 리스트을 요청한다.
		/// </summary>
		public static Result OnSend_R_AUCTION_DEFAULT_LIST(int page)
		{
			if (Packet.Lock(PROTOCOL_TYPE.R_AUCTION_DEFAULT_LIST) == false)
				return Result.Locked;

			WaitingUI.Active(true);

			PacketWriter packet = netMgr.PacketEx(PROTOCOL_TYPE.R_AUCTION_DEFAULT_LIST, PACKET_ENCRYPT_TYPE.pET_NONE);
			packet.Serialize(page);

			bool isOK = packet.SendPacketEx(false);
			if (isOK == false)
				return Result.Failed;

			return Result.OK;
		}

		/// <summary>
		/// 기본 선수경매 리스트 에 대한 응답이 왔다.
		/// </summary>
		/// <param name="reader">Reader.</param>
		public static Result OnRecv_A_AUCTION_DEFAULT_LIST(PacketRead reader)
		{
			Packet.Unlock(PROTOCOL_TYPE.R_AUCTION_DEFAULT_LIST);

			WaitingUI.Active(false);

			Result result = new Result(reader);

			if (result.isOK)
			{
				myClubMgr.auctionMgr.recruit.Clear();

				int tableCount = reader.ReadInt32();
				myClubMgr.auctionMgr.recruit.maxPage = reader.ReadInt32();
				myClubMgr.auctionMgr.recruit.currPage = reader.ReadInt32();
				myClubMgr.auctionMgr.recruit.remainBicCount = reader.ReadByte();
				myClubMgr.auctionMgr.recruit.maxBidCount = reader.ReadByte();
				myClubMgr.auctionMgr.recruit.isDefault =true;

				List<long> expireGoodsIDList = new List<long>();

				byte length = reader.ReadByte();
				for (int i=0 ; i < length ; i++)
				{
					expireGoodsIDList.Add(reader.ReadInt64());
					long highPrice = reader.ReadInt64();
				}

				byte count = reader.ReadByte();
				for (int i=0 ; i < count ; i++)
				{
					MyClub.AuctionGoods goods = new MyClub.AuctionGoods();
					goods.tradeNo 		= reader.ReadInt64();
					goods.sellType 		= (MyClub.SellType)reader.ReadByte();
					goods.userKey_Regist= reader.ReadInt32();
					goods.startPrice 	= reader.ReadInt64();
					goods.bidCount 		= reader.ReadInt32();
					goods.highPrice	 	= reader.ReadInt64();
					goods.isRegistBid 	= expireGoodsIDList.Contains(goods.tradeNo);
					int	cardTID 		= reader.ReadInt32();
					int	cardUID 		= reader.ReadInt32();
					byte remainHour 	= reader.ReadByte();
					int remainSecond 	= reader.ReadInt32();

					int[] attributeTemp;
					int[] attributeTrain;
					int auctionTime;
					int remainSecond2;

					OnRead_A_PLAYER_TRAINING_ATTRIBUTE(reader, out attributeTemp, out attributeTrain, out auctionTime, out remainSecond2);

					goods.Build(cardTID, cardUID, remainHour, remainSecond, attributeTemp, attributeTrain);
					goods.ActiveTimer(remainSecond2, auctionTime);
					myClubMgr.auctionMgr.recruit.AddGoods(goods);
				}
			}

			return result;
		}
		#endregion

		#region 선수경매 검색

		/// <summary>
		/// 선수경매 검색 리스트을 요청한다.
		/// </summary>
		public static Result OnSend_R_AUCTION_SEARCH(List<int> lstPlayers, int page, List<byte> lstSellType)
		{
			if (Packet.Lock(PROTOCOL_TYPE.R_AUCTION_SEARCH) == false)
				return Result.Locked;

			WaitingUI.Active(true);

			PacketWriter packet = netMgr.PacketEx(PROTOCOL_TYPE.R_AUCTION_SEARCH, PACKET_ENCRYPT_TYPE.pET_NONE);

			packet.Serialize((ushort)lstPlayers.Count);

			for(int i = 0; i < lstPlayers.Count; ++i)
			{
				packet.Serialize(lstPlayers[i]);

			}
			packet.Serialize((byte)lstSellType.Count);

			for(int i = 0; i < lstSellType.Count; ++i)
			{
				packet.Serialize(lstSellType[i]);
			}

			packet.Serialize(page);
	
			bool isOK = packet.SendPacketEx(false);
			if (isOK == false)
				return Result.Failed;

			return Result.OK;
		}

		/// <summary>
		/// 선수경매 검색 리스트 에 대한 응답이 왔다.
		/// </summary>
		/// <param name="reader">Reader.</param>
		public static Result OnRecv_A_AUCTION_SEARCH(PacketRead reader)
		{
			Packet.Unlock(PROTOCOL_TYPE.R_AUCTION_SEARCH);

			WaitingUI.Active(false);

			Result result = new Result(reader);

			if (result.isOK)
			{
				myClubMgr.auctionMgr.recruit.Clear();

				int tableCount = reader.ReadInt32();
				myClubMgr.auctionMgr.recruit.maxPage = reader.ReadInt32();
				myClubMgr.auctionMgr.recruit.currPage = reader.ReadInt32();
				myClubMgr.auctionMgr.recruit.remainBicCount = reader.ReadByte();
				myClubMgr.auctionMgr.recruit.maxBidCount = reader.ReadByte();
				myClubMgr.auctionMgr.recruit.isDefault =false;

				List<long> expireGoodsIDList = new List<long>();

				byte length = reader.ReadByte();
				for (int i=0 ; i < length ; i++)
				{
					expireGoodsIDList.Add(reader.ReadInt64());
					long highPrice = reader.ReadInt64();
				}

				byte count = reader.ReadByte();
				for (int i = 0; i < count; i++)
				{
					MyClub.AuctionGoods goods = new MyClub.AuctionGoods();
					goods.tradeNo 		= reader.ReadInt64();
					goods.sellType 		= (MyClub.SellType)reader.ReadByte();
					goods.userKey_Regist= reader.ReadInt32();
					goods.startPrice 	= reader.ReadInt64();
					goods.bidCount 		= reader.ReadInt32();
					goods.highPrice	 	= reader.ReadInt64();
					goods.isRegistBid  	= expireGoodsIDList.Contains(goods.tradeNo);
					int	cardTID 		= reader.ReadInt32();
					int	cardUID 		= reader.ReadInt32();
					byte remainHour 	= reader.ReadByte();
					int remainSecond 	= reader.ReadInt32();

					int[] attributeTemp;
					int[] attributeTrain;
					int auctionTime;
					int remainSecond2;

					OnRead_A_PLAYER_TRAINING_ATTRIBUTE(reader, out attributeTemp, out attributeTrain, out auctionTime, out remainSecond2);

					goods.Build(cardTID, cardUID, remainHour, remainSecond, attributeTemp, attributeTrain);
					goods.ActiveTimer(remainSecond2, auctionTime);
					myClubMgr.auctionMgr.recruit.AddGoods(goods);
				}
			}

			return result;
		}
		#endregion

		#region 관심 선수경매 검색 리스트

		/// <summary>
		/// 관심 선수경매 검색 리스트을 요청한다.
		/// </summary>
		public static Result OnSend_R_AUCTION_FAVORITE_SEARCH(List<int> lstPlayers, int page, List<byte> lstSellType)
		{
			if (Packet.Lock(PROTOCOL_TYPE.R_AUCTION_FAVORITE_SEARCH) == false)
				return Result.Locked;

			WaitingUI.Active(true);

			PacketWriter packet = netMgr.PacketEx(PROTOCOL_TYPE.R_AUCTION_FAVORITE_SEARCH, PACKET_ENCRYPT_TYPE.pET_NONE);

			packet.Serialize((ushort)lstPlayers.Count);
			for(int i = 0; i < lstPlayers.Count; ++i)
			{
				packet.Serialize(lstPlayers[i]);
			}

			packet.Serialize((byte)lstSellType.Count);
			for(int i = 0; i < lstSellType.Count; ++i)
			{
				packet.Serialize(lstSellType[i]);
			}

			packet.Serialize(page);

			bool isOK = packet.SendPacketEx(false);
			if (isOK == false)
				return Result.Failed;

			return Result.OK;
		}

		/// <summary>
		/// 관심 선수경매 검색 리스트 에 대한 응답이 왔다.
		/// </summary>
		/// <param name="reader">Reader.</param>
		public static Result OnRecv_A_AUCTION_FAVORITE_SEARCH(PacketRead reader)
		{
			Packet.Unlock(PROTOCOL_TYPE.R_AUCTION_FAVORITE_SEARCH);

			WaitingUI.Active(false);

			Result result = new Result(reader);

			if (result.isOK)
			{
				myClubMgr.auctionMgr.interest.ClearPage(); 

				int pageCount = reader.ReadInt32();
				myClubMgr.auctionMgr.interest.maxPage = reader.ReadInt32();
				myClubMgr.auctionMgr.interest.currPage = reader.ReadInt32();
				myClubMgr.auctionMgr.recruit.remainBicCount = reader.ReadByte();
				myClubMgr.auctionMgr.recruit.maxBidCount = reader.ReadByte();

				List<long> expireGoodsIDList = new List<long>();
				byte length = reader.ReadByte();
				for (int i=0 ; i < length ; i++)
				{
					expireGoodsIDList.Add(reader.ReadInt64());
					long highPrice = reader.ReadInt64();
				}

				byte count = reader.ReadByte();
				for (int i = 0; i < count; i++)
				{
					MyClub.AuctionGoods goods = new MyClub.AuctionGoods();
					goods.tradeNo 		= reader.ReadInt64();
					goods.sellType 		= (MyClub.SellType)reader.ReadByte();
					goods.userKey_Regist= reader.ReadInt32();
					goods.startPrice 	= reader.ReadInt64();
					goods.bidCount 		= reader.ReadInt32();
					goods.highPrice	 	= reader.ReadInt64();
					goods.isRegistBid  	= expireGoodsIDList.Contains(goods.tradeNo);
					int	cardTID 		= reader.ReadInt32();
					int	cardUID 		= reader.ReadInt32();
					byte remainHour 	= reader.ReadByte();
					int remainSecond 	= reader.ReadInt32();

					int[] attributeTemp;
					int[] attributeTrain;
					int auctionTime;
					int remainSecond2;

					OnRead_A_PLAYER_TRAINING_ATTRIBUTE(reader, out attributeTemp, out attributeTrain, out auctionTime, out remainSecond2);

					goods.Build(cardTID, cardUID, remainHour, remainSecond, attributeTemp, attributeTrain);
					goods.ActiveTimer(remainSecond2, auctionTime);
					myClubMgr.auctionMgr.interest.AddGoods(goods);
				}
			}

			return result;
		}
		#endregion

		#region 선수경매 관심선수 추가

		/// <summary>
		/// 선수경매 관심선수 추가 리스트을 요청한다.
		/// </summary>
		public static Result OnSend_R_AUCTION_FAVORITE_PLAYER_ADD(int CardTID)
		{
			if (Packet.Lock(PROTOCOL_TYPE.R_AUCTION_FAVORITE_PLAYER_ADD) == false)
				return Result.Locked;

			WaitingUI.Active(true);

			PacketWriter packet = netMgr.PacketEx(PROTOCOL_TYPE.R_AUCTION_FAVORITE_PLAYER_ADD, PACKET_ENCRYPT_TYPE.pET_NONE);
			packet.Serialize(CardTID);

			bool isOK = packet.SendPacketEx(false);
			if (isOK == false)
				return Result.Failed;

			return Result.OK;
		}

		/// <summary>
		/// 선수경매 관심선수 추가 리스트  에 대한 응답이 왔다.
		/// </summary>
		/// <param name="reader">Reader.</param>
		public static Result OnRecv_A_AUCTION_FAVORITE_PLAYER_ADD(PacketRead reader)
		{
			Packet.Unlock(PROTOCOL_TYPE.R_AUCTION_FAVORITE_PLAYER_ADD);

			WaitingUI.Active(false);

			Result result = new Result(reader);

			if (result.isOK)
			{
				int tid = reader.ReadInt32();
				myClubMgr.auctionMgr.interest.AddInterest(tid);
			}

			return result;
		}
		#endregion

		#region 선수경매 관심선수 삭제

		/// <summary>
		/// 선수경매 관심선수 삭제 리스트을 요청한다.
		/// </summary>
		public static Result OnSend_R_AUCTION_FAVORITE_PLAYER_REMOVE(int CardTID)
		{
			if (Packet.Lock(PROTOCOL_TYPE.R_AUCTION_FAVORITE_PLAYER_REMOVE) == false)
				return Result.Locked;

			WaitingUI.Active(true);

			PacketWriter packet = netMgr.PacketEx(PROTOCOL_TYPE.R_AUCTION_FAVORITE_PLAYER_REMOVE, PACKET_ENCRYPT_TYPE.pET_NONE);
			packet.Serialize(CardTID);

			bool isOK = packet.SendPacketEx(false);
			if (isOK == false)
				return Result.Failed;

			return Result.OK;
		}

		/// <summary>
		/// 선수경매 관심선수 삭제 리스트  에 대한 응답이 왔다.
		/// </summary>
		/// <param name="reader">Reader.</param>
		public static Result OnRecv_A_AUCTION_FAVORITE_PLAYER_REMOVE(PacketRead reader)
		{
			Packet.Unlock(PROTOCOL_TYPE.R_AUCTION_FAVORITE_PLAYER_REMOVE);

			WaitingUI.Active(false);

			Result result = new Result(reader);

			if (result.isOK)
			{
				int tid= reader.ReadInt32();
				myClubMgr.auctionMgr.interest.RemoveInterest(tid);
			}

			return result;
		}
		#endregion

		#region 내 선수경매 정보

		/// <summary>
		/// 선수경매 내 선수경매 정보을 요청한다.
		/// </summary>
		public static Result OnSend_R_AUCTION_REGIST_LIST()
		{
			if (Packet.Lock(PROTOCOL_TYPE.R_AUCTION_REGIST_LIST) == false)
				return Result.Locked;

			WaitingUI.Active(true);

			PacketWriter packet = netMgr.PacketEx(PROTOCOL_TYPE.R_AUCTION_REGIST_LIST, PACKET_ENCRYPT_TYPE.pET_NONE);
			
			bool isOK = packet.SendPacketEx(false);
			if (isOK == false)
				return Result.Failed;

			return Result.OK;
		}

		/// <summary>
		/// 선수경매 내 선수경매 정보에 대한 응답이 왔다.
		/// </summary>
		/// <param name="reader">Reader.</param>
		public static Result OnRecv_A_AUCTION_REGIST_LIST(PacketRead reader)
		{
			Packet.Unlock(PROTOCOL_TYPE.R_AUCTION_REGIST_LIST);

			WaitingUI.Active(false);

			Result result = new Result(reader);

			if (result.isOK)
			{
				myClubMgr.auctionMgr.regist.ClearGoods();
				int count = reader.ReadByte();
				for (int i = 0; i < count; i++)
				{
					MyClub.AuctionGoods goods = new MyClub.AuctionGoods();
					goods.tradeNo 		= reader.ReadInt64();
					goods.sellType 		= (MyClub.SellType)reader.ReadByte();
					goods.userKey_Regist= reader.ReadInt32();
					goods.startPrice 	= reader.ReadInt64();
					goods.bidCount 		= reader.ReadInt32();
					goods.userKey_Buy	= reader.ReadInt32();
					goods.highPrice	 	= reader.ReadInt64();
					int	cardTID 		= reader.ReadInt32();
					int	cardUID 		= reader.ReadInt32();
					byte remainHour 	= reader.ReadByte();
					int remainSecond 	= reader.ReadInt32();



					int[] attributeTemp;
					int[] attributeTrain;
					int auctionTime;
					int remainSecond2;

					OnRead_A_PLAYER_TRAINING_ATTRIBUTE(reader, out attributeTemp, out attributeTrain, out auctionTime, out remainSecond2);

					goods.Build(cardTID, cardUID, remainHour, remainSecond, attributeTemp, attributeTrain);
					if (goods.userKey_Buy > 0 && goods.highPrice > 0)
					{
						goods.ActiveTimer(0, 0);
					}
					else
					{
						goods.ActiveTimer(remainSecond2, auctionTime);
					}

					myClubMgr.auctionMgr.regist.AddGoods(goods);
				}

				myClubMgr.auctionMgr.regist.SortByRemain();
			}

			return result;
		}
		#endregion

		#region 내 선수경매 등록한 선수의 등록정보 갱신

		/// <summary>
		/// 선수경매 내 선수경매 등록한 선수의 등록정보 갱신 리스트을 요청한다.
		/// </summary>
		public static Result OnSend_R_AUCTION_REGIST_INFO(int cardTID, int cardUID)
		{
			if (Packet.Lock(PROTOCOL_TYPE.R_AUCTION_REGIST_INFO) == false)
				return Result.Locked;

			WaitingUI.Active(true);

			PacketWriter packet = netMgr.PacketEx(PROTOCOL_TYPE.R_AUCTION_REGIST_INFO, PACKET_ENCRYPT_TYPE.pET_NONE);
			packet.Serialize(cardTID);
			packet.Serialize(cardUID);

			bool isOK = packet.SendPacketEx(false);
			if (isOK == false)
				return Result.Failed;

			return Result.OK;
		}
		#endregion

		#endregion
	}
}
