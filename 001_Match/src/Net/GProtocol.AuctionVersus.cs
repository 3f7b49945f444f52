/*
 * Builds and parses the network messages for the player-card auction house and the versus mode,
 * and copies the parsed results into the club, roster, money and auction state. Each request pairs
 * an OnSend method with an OnRecv answer handler. The sender takes a per-protocol lock through
 * Packet.Lock, shows the waiting UI, writes its fields in wire order and sends. The answer handler
 * releases that same lock and hides the UI before parsing, so the lock is freed even when the
 * result is an error. Payload fields are read only when the Result built from the reader reports
 * OK, and they are read strictly in wire order. The E_ handlers take server pushes that no request
 * of theirs locks.
 */
using System.Collections.Generic;

using Net;
using Manage;
using MyClub;

namespace Net
{
    public static partial class GProtocol
    {
        /// <summary>
        /// Parses the listing preview for a card: its template and unique ids plus the base,
        /// minimum, maximum and average prices. registInfo stays null unless the result is OK, so
        /// callers must null-check it before use.
        /// </summary>
        public static Result OnRecv_A_AUCTION_REGIST_INFO(PacketRead reader,
                                                          out AuctionRegistInfo registInfo)
        {
            // The lock and the waiting UI are released before the result is checked, so a failed
            // answer still unblocks the next R_AUCTION_REGIST_INFO request.
            Packet.Unlock(PROTOCOL_TYPE.R_AUCTION_REGIST_INFO);
            WaitingUI.Active(false);

            registInfo = null;
            Result result = new Result(reader);
            if (result.isOK == true)
            {
                registInfo = new AuctionRegistInfo();

                registInfo.cardTID = reader.ReadInt32();
                registInfo.cardUID = reader.ReadInt32();
                registInfo.basePrice = reader.ReadInt64();
                registInfo.minPrice = reader.ReadInt64();
                registInfo.maxPrice = reader.ReadInt64();
                registInfo.avgPrice = reader.ReadInt64();
            }

            return result;
        }

        /// <summary>
        /// Lists a card for sale. It returns Locked without sending when Packet.Lock refuses the
        /// protocol, Failed when SendPacketEx fails, and otherwise OK.
        /// </summary>
        public static Result OnSend_R_AUCTION_REGIST(
            int cardUID,
            long price,
            int timeTID,
            int sellType
        )
        {
            if (!Packet.Lock(PROTOCOL_TYPE.R_AUCTION_REGIST)) return Result.Locked;
            WaitingUI.Active(true);

            PacketWriter writer = netMgr.PacketEx(
                PROTOCOL_TYPE.R_AUCTION_REGIST,
                PACKET_ENCRYPT_TYPE.pET_NONE
            );

            writer.Serialize(cardUID);
            writer.Serialize(price);
            // timeTID and sellType go out as single bytes, so only values 0 to 255 survive the
            // cast; for example, 256 would be sent as 0.
            writer.Serialize((byte)timeTID);
            writer.Serialize((byte)sellType);

            if (!writer.SendPacketEx())
            {
                Packet.Unlock(PROTOCOL_TYPE.R_AUCTION_REGIST);
                WaitingUI.Active(false);
                return Result.Failed;
            }
            return Result.OK;
        }

        /// <summary>
        /// Applies a successful listing. The card leaves the local inventory and the gold balance
        /// is refreshed. cardTID comes back as 0 when the card was not found locally or the result
        /// failed.
        /// </summary>
        public static Result OnRecv_A_AUCTION_REGIST(PacketRead reader,
                                                     out int cardTID)
        {
            Packet.Unlock(PROTOCOL_TYPE.R_AUCTION_REGIST);
            WaitingUI.Active(false);

            cardTID = 0;
            Result result = new Result(reader);
            if (result.isOK == true)
            {
                // tradeNo and endTime are read only to step the reader through the payload in wire
                // order; the listing itself is not stored here.
                long tradeNo = reader.ReadInt64();
                int cardUID = reader.ReadInt32();
                long endTime = reader.ReadInt64();
                long gold = reader.ReadInt64();

                // The template id is looked up before the inventory removal below, so the caller
                // can still show which card was listed.
                PlayerBase card = myClubMgr.roster.FindCard(cardUID);
                if (card != null)
                    cardTID = card.cardTID;

                myClubMgr.roster.RemoveCard(cardUID, RosterType.Inven);
                // The gold value comes from the reply, so the client never computes the listing
                // cost itself.
                userInfo.SetMoney(MoneyType.Gold, gold);
            }

            return result;
        }

        public static Result OnSend_R_AUCTION_REGIST_CANCEL(long tradeNo)
        {
            if (!Packet.Lock(PROTOCOL_TYPE.R_AUCTION_REGIST_CANCEL)) return Result.Locked;
            WaitingUI.Active(true);

            PacketWriter writer = netMgr.PacketEx(
                PROTOCOL_TYPE.R_AUCTION_REGIST_CANCEL,
                PACKET_ENCRYPT_TYPE.pET_NONE
            );

            writer.Serialize(tradeNo);

            if (!writer.SendPacketEx())
            {
                Packet.Unlock(PROTOCOL_TYPE.R_AUCTION_REGIST_CANCEL);
                WaitingUI.Active(false);
                return Result.Failed;
            }
            return Result.OK;
        }

        /// <summary>
        /// On success the listing is dropped from the registered-goods list by its trade number.
        /// The cardUID that follows is read but not acted on.
        /// </summary>
        public static Result OnRecv_A_AUCTION_REGIST_CANCEL(PacketRead reader)
        {
            Packet.Unlock(PROTOCOL_TYPE.R_AUCTION_REGIST_CANCEL);
            WaitingUI.Active(false);

            Result result = new Result(reader);
            if (result.isOK == true)
            {
                long tradeNo = reader.ReadInt64();
                int cardUID = reader.ReadInt32();

                myClubMgr.auctionMgr.regist.RemoveGoods(tradeNo);
            }

            return result;
        }

        public static Result OnSend_R_AUCTION_GOODS_INFO(long tradeNo)
        {
            if (!Packet.Lock(PROTOCOL_TYPE.R_AUCTION_GOODS_INFO)) return Result.Locked;
            WaitingUI.Active(true);

            PacketWriter writer = netMgr.PacketEx(
                PROTOCOL_TYPE.R_AUCTION_GOODS_INFO,
                PACKET_ENCRYPT_TYPE.pET_NONE
            );

            writer.Serialize(tradeNo);

            if (!writer.SendPacketEx())
            {
                Packet.Unlock(PROTOCOL_TYPE.R_AUCTION_GOODS_INFO);
                WaitingUI.Active(false);
                return Result.Failed;
            }
            return Result.OK;
        }

        /// <summary>
        /// Parses the full detail of one listed card. The price statistics come first, then the
        /// listing fields, then the card's growth data, which is used to rebuild a display
        /// PlayerBase. goodsInfo is never null, but it stays default-filled when the result fails.
        /// </summary>
        public static Result OnRecv_A_AUCTION_GOODS_INFO(PacketRead reader,
                                                         out AuctionGoodsInfo goodsInfo)
        {
            Packet.Unlock(PROTOCOL_TYPE.R_AUCTION_GOODS_INFO);
            WaitingUI.Active(false);

            goodsInfo = new AuctionGoodsInfo();

            Result result = new Result(reader);
            if (result.isOK == true)
            {
                goodsInfo.minPrice = reader.ReadInt64();
                goodsInfo.maxPrice = reader.ReadInt64();
                goodsInfo.avgPrice = reader.ReadInt64();

                goodsInfo.tradeNo = reader.ReadInt64();
                // sellType is kept as the raw byte here, whereas the bid list casts the same field
                // to SellType.
                goodsInfo.sellType = reader.ReadByte();
                int sellerUserKey = reader.ReadInt32();
                goodsInfo.startPrice = reader.ReadInt64();

                // highPrice and buyoutPrice are 32-bit on the wire in this message, unlike the
                // 64-bit startPrice before them. The width must match the server, or every later
                // field shifts.
                int highPrice = reader.ReadInt32();
                int buyoutPrice = reader.ReadInt32();

                long endRegistTime = reader.ReadInt64();

                int cardTID = reader.ReadInt32();
                int upgradeCount = reader.ReadInt32();

                byte forceChangePos = reader.ReadByte();

                int addPower = reader.ReadInt32();

                // The card is built fresh from its template id, so it carries none of the local
                // roster's state. It may be null, which is handled below.
                goodsInfo.playerBase = PlayerFactory.BuildNewCard(cardTID);

                StatUnit traningStat = StatUnit.Build();
                // Each of the 21 training bytes is stored under the PlayerDetailStat whose enum
                // value equals its position. Byte 0 goes to (PlayerDetailStat)0, and so on.
                for (int i = 0; i < 21; ++i)
                {
                    byte v = reader.ReadByte();
                    traningStat.Add((PlayerDetailStat)i, (int)v);
                }

                // Each of the 3 attribute ints is paired with its slot index 0, 1 or 2 when it is
                // wrapped in a MyClub.Attribute.
                List<MyClub.Attribute> lstAttribute = new List<MyClub.Attribute>();
                for (int i = 0; i < 3; ++i)
                {
                    int v = reader.ReadInt32();
                    lstAttribute.Add(new MyClub.Attribute(i, v));
                }

                // The training and attribute bytes above are read whether or not the card template
                // resolved, so the trailing fields stay aligned even when playerBase is null.
                if (goodsInfo.playerBase != null)
                {
                    // MyClubInfoInit must run first, because the stat adds and the training and
                    // attribute builds below all write into myClubInfo.
                    goodsInfo.playerBase.MyClubInfoInit();
                    goodsInfo.playerBase.MyClubAddStat(MyClub.PlayerStatus.Training, traningStat);

                    goodsInfo.playerBase.myClubInfo.training.Build(upgradeCount, forceChangePos);
                    for (int i = 0; i < lstAttribute.Count; ++i)
                    {
                        goodsInfo.playerBase.myClubInfo.attribute.Build(lstAttribute[i]);
                    }

                    // The attribute stats are added once, after every attribute has been built, so
                    // GetStat returns the combined total of all 3 slots.
                    goodsInfo.playerBase.MyClubAddStat(
                        MyClub.PlayerStatus.Attribute,
                        goodsInfo.playerBase.myClubInfo.attribute.GetStat()
                    );

                    // addPower is applied as the condition value for the current
                    // Utility.dayOfWeek, with 0 as the second argument.
                    goodsInfo.playerBase.ApplyCondition(addPower, 0, Manage.Utility.dayOfWeek);
                }

                // The remaining fields are read so that the whole reply is consumed in order; none
                // of them are copied into goodsInfo.
                int bidCount = reader.ReadInt32()+5;
                int hasBid = reader.ReadInt32();

                long startRegistTime = reader.ReadInt64();
            }

            return result;
        }

        public static Result OnSend_R_AUCTION_BID_LIST()
        {
            if (!Packet.Lock(PROTOCOL_TYPE.R_AUCTION_BID_LIST)) return Result.Locked;
            WaitingUI.Active(true);

            PacketWriter writer = netMgr.PacketEx(
                PROTOCOL_TYPE.R_AUCTION_BID_LIST,
                PACKET_ENCRYPT_TYPE.pET_NONE
            );

            if (!writer.SendPacketEx())
            {
                Packet.Unlock(PROTOCOL_TYPE.R_AUCTION_BID_LIST);
                WaitingUI.Active(false);
                return Result.Failed;
            }
            return Result.OK;
        }

        /// <summary>
        /// Replaces the local list of goods this club has bid on. The list is cleared first, then
        /// one AuctionGoods is rebuilt for each entry, including its card and timers. The remaining
        /// and maximum bid counts are refreshed from the same reply.
        /// </summary>
        public static Result OnRecv_A_AUCTION_BID_LIST(PacketRead reader)
        {
            Packet.Unlock(PROTOCOL_TYPE.R_AUCTION_BID_LIST);
            WaitingUI.Active(false);

            Result result = new Result(reader);
            if (result.isOK == true)
            {
                // The clear comes before any read, so a reply with zero entries leaves an empty
                // bid list.
                myClubMgr.auctionMgr.bid.ClearGoods();
                myClubMgr.auctionMgr.recruit.remainBicCount = reader.ReadByte();
                myClubMgr.auctionMgr.recruit.maxBidCount = reader.ReadByte();

                // The entry count is a single byte, so one reply carries at most 255 goods.
                byte arrayCount = reader.ReadByte();
                for (int i = 0; i < arrayCount; ++i)
                {
                    AuctionGoods goods = new AuctionGoods();

                    goods.tradeNo = reader.ReadInt64();
                    goods.sellType = (SellType)reader.ReadByte();
                    goods.userKey_Regist = reader.ReadInt32();
                    goods.startPrice = reader.ReadInt64();
                    goods.bidCount = reader.ReadInt32();
                    goods.userKey_Buy = reader.ReadInt32();

                    goods.highPrice = reader.ReadInt64();

                    // Every entry from this reply is flagged isRegistBid.
                    goods.isRegistBid = true;

                    int cardUID = reader.ReadInt32();
                    int cardTID = reader.ReadInt32();
                    byte forceChangePos = reader.ReadByte();
                    int addPower = reader.ReadInt32();
                    int[] trainingArray;
                    int[] attributeArray;
                    int expireSec;
                    int waitSec;
                    // The shared helper reads the 21 training bytes, the 3 attributes and the two
                    // timer values, which must follow addPower directly on the wire.
                    OnRead_A_PLAYER_TRAINING_ATTRIBUTE(reader,
                        out trainingArray,
                        out attributeArray,
                        out expireSec,
                        out waitSec);

                    goods.Build(
                        cardTID, cardUID,
                        forceChangePos, addPower,
                        trainingArray, attributeArray
                    );

                    // The helper hands back expireSec before waitSec, but ActiveTimer takes
                    // waitSec first; keep this argument order when editing either side.
                    goods.ActiveTimer(waitSec, expireSec);

                    myClubMgr.auctionMgr.bid.AddGoods(goods);
                }
            }

            return result;
        }

        public static Result OnSend_R_AUCTION_BID(long TradeNo, long BidPrice)
        {
            if (!Packet.Lock(PROTOCOL_TYPE.R_AUCTION_BID)) return Result.Locked;
            WaitingUI.Active(true);

            PacketWriter writer = netMgr.PacketEx(
                PROTOCOL_TYPE.R_AUCTION_BID,
                PACKET_ENCRYPT_TYPE.pET_NONE
            );

            writer.Serialize(TradeNo);
            writer.Serialize(BidPrice);

            if (!writer.SendPacketEx())
            {
                Packet.Unlock(PROTOCOL_TYPE.R_AUCTION_BID);
                WaitingUI.Active(false);
                return Result.Failed;
            }
            return Result.OK;
        }

        /// <summary>
        /// Applies a placed bid by refreshing the goods' highest bid, the remaining and maximum bid
        /// counts and the gold balance. It hands back the card's template id, or 0 on failure.
        /// </summary>
        public static Result OnRecv_A_AUCTION_BID(PacketRead reader,
                                                  out int cardTID)
        {
            Packet.Unlock(PROTOCOL_TYPE.R_AUCTION_BID);
            WaitingUI.Active(false);

            cardTID = 0;

            Result result = new Result(reader);
            if (result.isOK == true)
            {
                // The goods on the pages take the bid's price as their highest bid.
                long tradeNo = reader.ReadInt64();
                long price = reader.ReadInt64();
                myClubMgr.auctionMgr.ApplyBid(tradeNo, price);
                myClubMgr.auctionMgr.recruit.remainBicCount = reader.ReadByte();
                myClubMgr.auctionMgr.recruit.maxBidCount = reader.ReadByte();
                cardTID = reader.ReadInt32();
                long gold = reader.ReadInt64();
                userInfo.SetMoney(MoneyType.Gold, gold);
            }

            return result;
        }

        public static Result OnSend_R_AUCTION_BUYOUT(
            long tradeNo,
            long price
        )
        {
            if (!Packet.Lock(PROTOCOL_TYPE.R_AUCTION_BUYOUT)) return Result.Locked;
            WaitingUI.Active(true);

            PacketWriter writer = netMgr.PacketEx(
                PROTOCOL_TYPE.R_AUCTION_BUYOUT,
                PACKET_ENCRYPT_TYPE.pET_NONE
            );

            writer.Serialize(tradeNo);
            writer.Serialize(price);

            if (!writer.SendPacketEx())
            {
                Packet.Unlock(PROTOCOL_TYPE.R_AUCTION_BUYOUT);
                WaitingUI.Active(false);
                return Result.Failed;
            }
            return Result.OK;
        }

        /// <summary>
        /// Applies an instant purchase. The goods leave the pages, gold, cash and mileage are all
        /// replaced with the values in the reply, and cardTID tells the caller which card was
        /// bought; it is 0 on failure.
        /// </summary>
        public static Result OnRecv_A_AUCTION_BUYOUT(PacketRead reader,
                                                     out int cardTID)
        {
            Packet.Unlock(PROTOCOL_TYPE.R_AUCTION_BUYOUT);
            WaitingUI.Active(false);

            cardTID = 0;

            Result result = new Result(reader);
            if (result.isOK == true)
            {
                long tradeNo = reader.ReadInt64();
                myClubMgr.auctionMgr.RemoveGoods(tradeNo);
                cardTID = reader.ReadInt32();
                // The wire widths differ field by field: cardUid is 64-bit, while eventTid,
                // rewardPrice and commissionPrice are 32-bit ints widened into longs. The read
                // order and widths must match the server exactly.
                long cardUid = reader.ReadInt64();
                long eventTid = reader.ReadInt32();
                long rewardPrice = reader.ReadInt32();
                long commissionPrice = reader.ReadInt32();
                long gold = reader.ReadInt64();
                long cash = reader.ReadInt64();
                long mileage = reader.ReadInt64();
                userInfo.SetMoney(MoneyType.Gold, gold);
                userInfo.SetMoney(MoneyType.Cash, cash);
                userInfo.SetMoney(MoneyType.Mileage, mileage);
            }

            return result;
        }

        public static Result OnSend_R_AUCTION_RECV_SELLER(long tradeNo)
        {
            if (!Packet.Lock(PROTOCOL_TYPE.R_AUCTION_RECV_SELLER)) return Result.Locked;
            WaitingUI.Active(true);

            PacketWriter writer = netMgr.PacketEx(
                PROTOCOL_TYPE.R_AUCTION_RECV_SELLER,
                PACKET_ENCRYPT_TYPE.pET_NONE
            );

            writer.Serialize(tradeNo);

            if (!writer.SendPacketEx())
            {
                Packet.Unlock(PROTOCOL_TYPE.R_AUCTION_RECV_SELLER);
                WaitingUI.Active(false);
                return Result.Failed;
            }
            return Result.OK;
        }

        /// <summary>
        /// Parses the proceeds a seller collects for one trade: the bid price, commission and
        /// reward, plus the card's template id. goodsRecv is never null, but it stays
        /// default-filled on failure.
        /// </summary>
        public static Result OnRecv_A_AUCTION_RECV_SELLER(PacketRead reader,
                                                          out AuctionGoodsRecv goodsRecv)
        {
            Packet.Unlock(PROTOCOL_TYPE.R_AUCTION_RECV_SELLER);
            WaitingUI.Active(false);

            goodsRecv = new AuctionGoodsRecv();
            Result result = new Result(reader);
            if (result.isOK == true)
            {
                goodsRecv.tradeNo = reader.ReadInt64();
                goodsRecv.bidPrice = reader.ReadInt64();
                goodsRecv.commissionPrice = reader.ReadInt64();
                goodsRecv.rewardPrice = reader.ReadInt64();

                goodsRecv.cardTID = reader.ReadInt32();
                // The card growth fields are consumed in the same order as the goods-info reply
                // (upgrade count, position byte, power, 21 training bytes, 3 attributes), but
                // nothing is kept past cardTID.
                int upgradeCount = reader.ReadInt32();
                byte forceChangePos = reader.ReadByte();
                int addPower = reader.ReadInt32();//addCondition

                for (int i = 0; i < 21; ++i)
                {
                    byte trainingStat = reader.ReadByte();
                }

                for (int i = 0; i < 3; ++i)
                {
                    int attributeStat = reader.ReadInt32();
                }
            }

            return result;
        }

        public static Result OnSend_R_AUCTION_RECV_BIDDER(long tradeNo)
        {
            if (!Packet.Lock(PROTOCOL_TYPE.R_AUCTION_RECV_BIDDER)) return Result.Locked;
            WaitingUI.Active(true);

            PacketWriter writer = netMgr.PacketEx(
                PROTOCOL_TYPE.R_AUCTION_RECV_BIDDER,
                PACKET_ENCRYPT_TYPE.pET_NONE
            );

            writer.Serialize(tradeNo);

            if (!writer.SendPacketEx())
            {
                Packet.Unlock(PROTOCOL_TYPE.R_AUCTION_RECV_BIDDER);
                WaitingUI.Active(false);
                return Result.Failed;
            }
            return Result.OK;
        }

        /// <summary>
        /// Parses what a bidder collects for one trade. It records whether the bidder won the card
        /// and at what price, then consumes the card's growth data without keeping it.
        /// </summary>
        public static Result OnRecv_A_AUCTION_RECV_BIDDER(PacketRead reader,
                                                          out AuctionGoodsRecv goodsRecv)
        {
            Packet.Unlock(PROTOCOL_TYPE.R_AUCTION_RECV_BIDDER);
            WaitingUI.Active(false);

            goodsRecv = new AuctionGoodsRecv();
            Result result = new Result(reader);
            if (result.isOK == true)
            {
                goodsRecv.tradeNo = reader.ReadInt64();
                // isBuy is true only when the byte is exactly 1; any other value reads as false.
                goodsRecv.isBuy = (byte)1 == reader.ReadByte();
                goodsRecv.bidPrice = reader.ReadInt64();

                goodsRecv.cardTID = reader.ReadInt32();
                int upgradeCount = reader.ReadInt32();
                byte forceChangePos = reader.ReadByte();
                int addPower = reader.ReadInt32();//addCondition

                StatUnit training = StatUnit.Build();
                for (int i = 0; i < 21; ++i)
                {
                    byte trainingStat = reader.ReadByte();
                }

                for (int i = 0; i < 3; ++i)
                {
                    int attributeStat = reader.ReadInt32();
                }
            }

            return result;
        }

        /// <summary>
        /// The lock and the packet both use R_AUCTION_RECV_HOT_ISSUE_PLAYER, the same identifier
        /// the answer handler unlocks. weekAgo is passed through as one byte.
        /// </summary>
        public static Result OnSend_R_AUCTION_HOT_ISSUE_PLAYER(byte weekAgo)
        {
            if (!Packet.Lock(PROTOCOL_TYPE.R_AUCTION_RECV_HOT_ISSUE_PLAYER)) return Result.Locked;
            WaitingUI.Active(true);

            PacketWriter writer = netMgr.PacketEx(
                PROTOCOL_TYPE.R_AUCTION_RECV_HOT_ISSUE_PLAYER,
                PACKET_ENCRYPT_TYPE.pET_NONE
            );

            writer.Serialize(weekAgo);

            if (!writer.SendPacketEx())
            {
                Packet.Unlock(PROTOCOL_TYPE.R_AUCTION_RECV_HOT_ISSUE_PLAYER);
                WaitingUI.Active(false);
                return Result.Failed;
            }
            return Result.OK;
        }

        /// <summary>
        /// Parses the trending-player table. A header holds two int dates and a previous-week byte,
        /// followed by up to 255 entries of type, card template id and a 64-bit value. Both out
        /// values are always non-null, and the list is empty on failure.
        /// </summary>
        public static Result OnRecv_A_AUCTION_HOT_ISSUE_PLAYER(PacketRead reader,
                                                               out AuctionHotIssueInfo auctionHotIssueInfo,
                                                               out List<AuctionHotIssueItemInfo> lstHotIssueInfos)
        {
            Packet.Unlock(PROTOCOL_TYPE.R_AUCTION_RECV_HOT_ISSUE_PLAYER);
            WaitingUI.Active(false);

            auctionHotIssueInfo = new AuctionHotIssueInfo();
            lstHotIssueInfos = new List<AuctionHotIssueItemInfo>();
            Result result = new Result(reader);
            if (result.isOK == true)
            {
                auctionHotIssueInfo.startDate = reader.ReadInt32();
                auctionHotIssueInfo.nowDate = reader.ReadInt32();
                auctionHotIssueInfo.prevWeek = reader.ReadByte();
                byte infoCount = reader.ReadByte();
                for (int i = 0; i < infoCount; ++i)
                {
                    AuctionHotIssueItemInfo hotIssueItemInfo = new AuctionHotIssueItemInfo();
                    hotIssueItemInfo.type = reader.ReadByte();
                    hotIssueItemInfo.cardTID = reader.ReadInt32();
                    hotIssueItemInfo.value = reader.ReadInt64();

                    lstHotIssueInfos.Add(hotIssueItemInfo);
                }
            }

            return result;
        }

        public static Result OnSend_R_AUCTION_HISTORY_BUY()
        {
            if (!Packet.Lock(PROTOCOL_TYPE.R_AUCTION_HISTORY_BUY)) return Result.Locked;
            WaitingUI.Active(true);

            PacketWriter writer = netMgr.PacketEx(
                PROTOCOL_TYPE.R_AUCTION_HISTORY_BUY,
                PACKET_ENCRYPT_TYPE.pET_NONE
            );

            if (!writer.SendPacketEx())
            {
                Packet.Unlock(PROTOCOL_TYPE.R_AUCTION_HISTORY_BUY);
                WaitingUI.Active(false);
                return Result.Failed;
            }
            return Result.OK;
        }

        /// <summary>
        /// Parses the club's purchase history. Each record holds the sell type, card template id,
        /// price, state and a double-precision date. The count is one byte, and the list is empty
        /// unless the result is OK.
        /// </summary>
        public static Result OnRecv_A_AUCTION_HISTORY_BUY(PacketRead reader,
                                                          out List<AuctionHistory> lst)
        {
            Packet.Unlock(PROTOCOL_TYPE.R_AUCTION_HISTORY_BUY);
            WaitingUI.Active(false);

            lst = new List<AuctionHistory>();

            Result result = new Result(reader);
            if (result.isOK == true)
            {
                byte size = reader.ReadByte();
                for (int i = 0; i < size; ++i)
                {
                    AuctionHistory history = new AuctionHistory();
                    history.sellType = (SellType)reader.ReadByte();
                    history.cardTID = reader.ReadInt32();
                    history.price = reader.ReadInt64();
                    history.state = (AuctionHistory.State)reader.ReadByte();
                    history.date = reader.ReadDouble();
                    lst.Add(history);
                }
            }

            return result;
        }

        public static Result OnSend_R_AUCTION_HISTORY_REGIST()
        {
            if (!Packet.Lock(PROTOCOL_TYPE.R_AUCTION_HISTORY_REGIST)) return Result.Locked;
            WaitingUI.Active(true);

            PacketWriter writer = netMgr.PacketEx(
                PROTOCOL_TYPE.R_AUCTION_HISTORY_REGIST,
                PACKET_ENCRYPT_TYPE.pET_NONE
            );

            if (!writer.SendPacketEx())
            {
                Packet.Unlock(PROTOCOL_TYPE.R_AUCTION_HISTORY_REGIST);
                WaitingUI.Active(false);
                return Result.Failed;
            }
            return Result.OK;
        }

        /// <summary>
        /// Parses the club's listing history in the same record layout as the purchase history, so
        /// any layout change must be made in both parsers.
        /// </summary>
        public static Result OnRecv_A_AUCTION_HISTORY_REGIST(PacketRead reader,
                                                             out List<AuctionHistory> lst)
        {
            Packet.Unlock(PROTOCOL_TYPE.R_AUCTION_HISTORY_REGIST);
            WaitingUI.Active(false);

            lst = new List<AuctionHistory>();

            Result result = new Result(reader);
            if (result.isOK == true)
            {
                byte size = reader.ReadByte();
                for (int i = 0; i < size; ++i)
                {
                    AuctionHistory history = new AuctionHistory();
                    history.sellType = (SellType)reader.ReadByte();
                    history.cardTID = reader.ReadInt32();
                    history.price = reader.ReadInt64();
                    byte historyState = reader.ReadByte();
                    history.state = (AuctionHistory.State)historyState;
                    history.date = reader.ReadDouble();
                    lst.Add(history);
                }
            }

            return result;
        }

        /// <summary>
        /// Handles a pushed sold-fail notice. Unlike the answer handlers, it neither unlocks a
        /// protocol nor hides the waiting UI, and it reads nothing past the result, which it shows.
        /// </summary>
        public static Result OnRecv_E_AUCTION_SOLD_FAIL(PacketRead reader)
        {
            Result result = new Result(reader);

            if (result.isOK == true)
            {
                MessageBoxUI.Open(MsgType.Ok, result.GetMessage());
            }

            return result;
        }

        /// <summary>
        /// Handles a pushed bid-success notice in the same way: only the result is read and shown,
        /// and no lock changes.
        /// </summary>
        public static Result OnRecv_E_AUCTION_BID_SUCCESSFUL(PacketRead reader)
        {
            Result result = new Result(reader);

            if (result.isOK == true)
            {
                MessageBoxUI.Open(MsgType.Ok, result.GetMessage());
            }

            return result;
        }

        /// <summary>
        /// Handles a pushed bid-fail notice: only the result is read and shown.
        /// </summary>
        public static Result OnRecv_E_AUCTION_BID_FAIL(PacketRead reader)
        {
            Result result = new Result(reader);

            if (result.isOK == true)
            {
                MessageBoxUI.Open(MsgType.Ok, result.GetMessage());
            }

            return result;
        }

        /// <summary>
        /// Reads the per-card growth block shared by the auction list replies. It reads 21 training
        /// stats as single bytes widened to int, then 3 attribute ints, then the expiry and wait
        /// seconds.
        /// </summary>
        static void OnRead_A_PLAYER_TRAINING_ATTRIBUTE(
            PacketRead reader,
            out int[] training,
            out int[] attribute,
            out int expireSec,
            out int waitSec
        )
        {
            training = new int[21];
            for (int i = 0; i < training.Length; ++i)
            {
                training[i] = reader.ReadByte();
            }

            attribute = new int[3];
            for (int i = 0; i < attribute.Length; ++i)
            {
                attribute[i] = reader.ReadInt32();
            }

            // 5 is added to the raw expiry value before it is returned; for example, a raw 60
            // gives an expireSec of 65.
            expireSec = reader.ReadInt32() + 5;
            waitSec = reader.ReadInt32();
        }

        public static Result OnSend_R_VERSUS_LOBBY_INFO(byte btType)
        {
            if (!Packet.Lock(PROTOCOL_TYPE.R_VERSUS_LOBBY_INFO)) return Result.Locked;
            WaitingUI.Active(true);

            PacketWriter writer = netMgr.PacketEx(
                PROTOCOL_TYPE.R_VERSUS_LOBBY_INFO,
                PACKET_ENCRYPT_TYPE.pET_NONE
            );

            writer.Serialize(btType);

            if (!writer.SendPacketEx())
            {
                Packet.Unlock(PROTOCOL_TYPE.R_VERSUS_LOBBY_INFO);
                WaitingUI.Active(false);
                return Result.Failed;
            }
            return Result.OK;
        }

        /// <summary>
        /// Parses the versus lobby for one mode. It sets the season number, then picks the action
        /// or highlight VersusInfo. Into that info it loads the current rank, the win, draw and
        /// loss counts, and the season pitcher and batter records, along with recent games and
        /// placement matches. The ref outputs keep the caller's values unless the result is OK.
        /// </summary>
        public static Result OnRecv_A_VERSUS_LOBBY_INFO(PacketRead reader,
                                                        ref byte type,
                                                        ref byte seasonUpdate,
                                                        ref bool isMatchContinue)
        {
            Packet.Unlock(PROTOCOL_TYPE.R_VERSUS_LOBBY_INFO);
            WaitingUI.Active(false);

            Result result = new Result(reader);
            if (result.isOK == true)
            {
                byte update = reader.ReadByte();
                byte continueVal = reader.ReadByte();
                int season = reader.ReadInt32();
                byte btVersusType = reader.ReadByte();

                // The rank, match, power and team-point fields are read in wire order to reach the
                // sections below; only rank, rankPoint and the win, draw and loss counts are
                // applied.
                int rank = reader.ReadInt32();         // 현재 내 랭크
                int rankPoint = reader.ReadInt32();    // 현재 내 랭크 점수
                int matchNo = reader.ReadInt32();
                int matchTotal = reader.ReadInt32();
                int win = reader.ReadInt32();
                int draw = reader.ReadInt32();
                int lose = reader.ReadInt32();
                int powerRank = reader.ReadInt32();
                int powerRankPoint = reader.ReadInt32();
                int teamPoint = reader.ReadInt32();
                int teamPointRank = reader.ReadInt32();
                int reserved = reader.ReadInt32();

                // One 18-slot buffer is reused for every pitcher and batter. Each row overwrites
                // all 18 slots before they are used, so no values carry over between players.
                int[] statArray = new int[18];

                int teamTID = myClubMgr.teamTID;

                // isMatchContinue is set as soon as the result is OK, even when no VersusInfo is
                // found below; only a value of exactly 1 makes it true.
                isMatchContinue = continueVal == 1; // 0:안함 1:이어서

                myClubMgr.versus.OnSeasonNo(season);

                // A versus type of 3 selects the action info; every other value selects highlight.
                VersusInfo vInfo = (btVersusType == 3
                                    ? myClubMgr.versus.action
                                    : myClubMgr.versus.highlight);
                // The nested pitcher, batter, recent and placement sections are parsed only inside
                // this check, and type and seasonUpdate are only assigned here too.
                if (vInfo != null)
                {
                    vInfo.SetCurrRank(rank, rankPoint);
                    vInfo.SetContinue(continueVal);
                    vInfo.record.winCount = win;
                    vInfo.record.drawCount = draw;
                    vInfo.record.loseCount = lose;
                    vInfo.record.Reset();

                    // 시즌 투수기록
                    byte pitcherCount = reader.ReadByte();
                    for (int i = 0; i < pitcherCount; ++i)
                    {
                        int cardUID = reader.ReadInt32();
                        for (int j = 0; j < 18; ++j)
                        {
                            statArray[j] = reader.ReadInt16();
                        }

                        // A season record is built only for cards still in the roster. The 18
                        // values are read either way, and the UID is still appended to
                        // lstSeasonPitcherUID, so that list can hold UIDs with no matching record.
                        PlayerBase pitcher = myClubMgr.roster.FindCard(cardUID);
                        if (pitcher != null)
                        {
                            PitcherRecord pitcherSeasonRecord = vInfo.MakePitcherSeasonRecord(
                                pitcher.cardUID,
                                pitcher.cardTID,
                                teamTID
                            );

                            for (int j = 0; j < 18; ++j)
                            {
                                // Each stat is written to the PitcherRecord.Type whose value
                                // equals its index, 0 through 17.
                                pitcherSeasonRecord.SetRecord((PitcherRecord.Type)j, statArray[j]);
                            }
                            pitcherSeasonRecord.SetBaseInfo((int)pitcher.mainPosition);
                        }

                        vInfo.record.lstSeasonPitcherUID.Add(cardUID);
                    }

                    // 시즌 타자기록
                    byte batterCount = reader.ReadByte();
                    for (int i = 0; i < batterCount; ++i)
                    {
                        int cardUID = reader.ReadInt32();
                        for (int j = 0; j < 18; ++j)
                        {
                            statArray[j] = reader.ReadInt16();
                        }

                        // Batter rows use the same layout as pitchers: a UID plus 18 shorts, with
                        // the UID appended to lstSeasonBatterUID whether or not the card is found.
                        PlayerBase batter = myClubMgr.roster.FindCard(cardUID);
                        if (batter != null)
                        {
                            BatterRecord batterSeasonRecord = vInfo.MakeBatterSeasonRecord(
                                batter.cardUID,
                                batter.cardTID,
                                teamTID
                            );

                            // Only the first 15 of the 18 values read for a batter are written to
                            // the BatterRecord, at types 0 through 14.
                            for (int j = 0; j < 15; ++j)
                            {
                                batterSeasonRecord.SetRecord((BatterRecord.Type)j, statArray[j]);
                            }
                            batterSeasonRecord.SetBaseInfo((int)batter.mainPosition);
                        }

                        vInfo.record.lstSeasonBatterUID.Add(cardUID);
                    }

                    // 최근 경기수
                    byte recentRecordCount = reader.ReadByte();
                    // Each recent game is stored at slot i in arrival order. The list is then
                    // re-sorted by time once all entries are in, so slot order before the sort
                    // means nothing.
                    for (int i = 0; i < recentRecordCount; ++i)
                    {
                        byte recentType = reader.ReadByte();
                        // recentTid is read to keep alignment but is not passed to
                        // VersusRecentTeam; the constructor gets 0 in that position.
                        int recentTid = reader.ReadInt32();
                        int recentPoint = reader.ReadInt32();
                        int recentRank = reader.ReadInt32();
                        string recentName = reader.ReadString();
                        short recentHomeScore = reader.ReadInt16();
                        short recentAwayScore = reader.ReadInt16();
                        byte recentIsWin = reader.ReadByte();
                        int recentGetPoint = reader.ReadInt32();
                        double recentDateTime = reader.ReadDouble();

                        VersusRecentTeam recentTeam = new VersusRecentTeam(
                            recentPoint, recentRank, recentName, 0, recentIsWin,
                            recentHomeScore, recentAwayScore, recentType, recentDateTime
                        );

                        recentTeam.team.getPoint = recentGetPoint;
                        vInfo.SetRecentRecordTeamInfo(i, recentTeam);
                    }
                    vInfo.OnSortRecentRecordByTime();

                    // 승급전 기록
                    byte placementSize = reader.ReadByte();
                    for (int i = 0; i < placementSize; ++i)
                    {
                        int matchNoPlacement = reader.ReadInt32();
                        byte winScore = reader.ReadByte();
                        int opTeamTid = reader.ReadInt32();
                        // In placement rows the away score comes before the home score, which is
                        // the reverse of the recent-game rows above.
                        short awayScore = reader.ReadInt16();
                        short homeScore = reader.ReadInt16();

                        MyClub.PlacementMatch.Data data = new MyClub.PlacementMatch.Data();
                        data.matchNo = matchNoPlacement;
                        data.result = winScore;
                        data.opTeamTID = opTeamTid;
                        data.awayScore = awayScore;
                        data.homeScore = homeScore;
                        // Placement match numbers arrive 1-based and are stored zero-based, so
                        // match 1 lands in slot 0 and match 3 in slot 2, keyed by the info's own
                        // versus type.
                        myClubMgr.placementMatchRec.Set(
                            vInfo.type, matchNoPlacement - 1, data
                        );
                    }

                    type = btVersusType;
                    seasonUpdate = update;
                }
            }

            return result;
        }

        /// <summary>
        /// Applies a pushed season-end reward for one versus mode. It reads the reward items and
        /// the rank and stat results, then writes the new rank and rank points into that mode's
        /// current rank. No Result is read from this message, so it always returns OK.
        /// </summary>
        public static Result OnRecv_E_VERSUS_SEASON_REWARD(PacketRead reader, out MyClubVersusSeasonReward reward)
        {
            reward = new MyClubVersusSeasonReward();

            reward.type = (MyClub.VersusType)reader.ReadByte();

            // The item count is one byte, so at most 255 reward items are read, each as an int
            // template id and a 64-bit count.
            byte itemCount = reader.ReadByte();
            for (int i = 0; i < itemCount; ++i)
            {
                int itemTID = reader.ReadInt32();
                long itemCnt = reader.ReadInt64();
                reward.lstReward.Add(new ItemUnit(itemTID, itemCnt));
            }

            reward.seasonIdx = reader.ReadInt32();
            reward.newRankPoint = reader.ReadInt32();
            reward.newRank = reader.ReadInt32();
            reward.gradePoint = reader.ReadInt32();
            reward.rank = reader.ReadInt32();
            reward.strikeOutCount = reader.ReadInt32();
            reward.strikeOutRank = reader.ReadInt32();
            reward.homerunCount = reader.ReadInt32();
            reward.homerunRank = reader.ReadInt32();
            reward.succesiveCount = reader.ReadInt32();
            reward.succesiveRank = reader.ReadInt32();

            // Only the Action type updates the action info; any other type updates highlight. The
            // type is cast back to a byte for SetRank.
            if (reward.type == MyClub.VersusType.Action)
            {
                myClubMgr.versus.action.curRank.SetRank((byte)reward.type, reward.newRank, reward.newRankPoint);
            }
            else
            {
                myClubMgr.versus.highlight.curRank.SetRank((byte)reward.type, reward.newRank, reward.newRankPoint);
            }

            return Result.OK;
        }

        /// <summary>
        /// Requests one page of match history for a versus mode, sending the mode as a byte and the
        /// page number as an int.
        /// </summary>
        public static Result OnSend_R_VERSUS_RECORD_MATCH_HISTORY(byte versusType, int page)
        {
            if (!Packet.Lock(PROTOCOL_TYPE.R_VERSUS_RECORD_MATCH_HISTORY)) return Result.Locked;
            WaitingUI.Active(true);

            PacketWriter writer = netMgr.PacketEx(
                PROTOCOL_TYPE.R_VERSUS_RECORD_MATCH_HISTORY,
                PACKET_ENCRYPT_TYPE.pET_NONE
            );

            writer.Serialize(versusType);
            writer.Serialize(page);

            if (!writer.SendPacketEx())
            {
                Packet.Unlock(PROTOCOL_TYPE.R_VERSUS_RECORD_MATCH_HISTORY);
                WaitingUI.Active(false);
                return Result.Failed;
            }
            return Result.OK;
        }

        /// <summary>
        /// Replaces the stored team season-record page for the mode named in the reply. It
        /// overwrites versusType with that mode, records the page number and whether it is the
        /// last, rebuilds the list and sorts it.
        /// </summary>
        public static Result OnRecv_A_VERSUS_RECORD_MATCH_HISTORY(PacketRead reader, ref byte versusType)
        {
            Packet.Unlock(PROTOCOL_TYPE.R_VERSUS_RECORD_MATCH_HISTORY);
            WaitingUI.Active(false);

            Result result = new Result(reader);
            if (result.isOK == true)
            {
                versusType = reader.ReadByte();
                // The same rule as the lobby applies: type 3 selects action and everything else
                // selects highlight.
                VersusInfo info = (versusType == 3
                                   ? myClubMgr.versus.action
                                   : myClubMgr.versus.highlight);
                if (info != null)
                {
                    info.record.teamSeasonRecordPage = reader.ReadInt32();
                    // A last-page return code still passes the isOK check, so it both fills this
                    // page and marks the history as having no further pages.
                    info.record.isTeamSeasonRecordMaxPage = result.returnCode == ReturnCode.S_PAGE_IS_LASTPAGE;
                    // The stored records are cleared before any are added, so each reply replaces
                    // the previous page rather than appending to it.
                    info.ClearTeamSeasonRecord();

                    byte size = reader.ReadByte();
                    for (int i = 0; i < size; ++i)
                    {
                        MyClub.VersusRecentRecord record = new MyClub.VersusRecentRecord();

                        byte type = reader.ReadByte();
                        int tid = reader.ReadInt32();
                        int point = reader.ReadInt32();
                        int rank = reader.ReadInt32();
                        string name = reader.ReadString();
                        short homeScore = reader.ReadInt16();
                        short awayScore = reader.ReadInt16();
                        byte isWin = reader.ReadByte();
                        int getPoint = reader.ReadInt32();
                        double dateTime = reader.ReadDouble();

                        // The opponent tid read above is not passed on; the constructor gets 0 in
                        // its place, as in the lobby's recent games.
                        MyClub.VersusRecentTeam recordTeam = new MyClub.VersusRecentTeam(
                            point, rank, name,
                            0, isWin, homeScore, awayScore, type,
                            dateTime
                        );
                        recordTeam.team.getPoint = getPoint;
                        record.SetTeamInfo(recordTeam);
                        info.AddTeamSeasonRecord(record);
                    }

                    // Sorting runs once, after the whole page is added.
                    info.OnSortTeamSeasonRecord();
                }
            }

            return result;
        }

        public static Result OnSend_R_VERSUS_RECORD_TEAM(byte btType)
        {
            if (!Packet.Lock(PROTOCOL_TYPE.R_VERSUS_RECORD_TEAM)) return Result.Locked;
            WaitingUI.Active(true);

            PacketWriter writer = netMgr.PacketEx(
                PROTOCOL_TYPE.R_VERSUS_RECORD_TEAM,
                PACKET_ENCRYPT_TYPE.pET_NONE
            );

            writer.Serialize(btType);

            if (!writer.SendPacketEx())
            {
                Packet.Unlock(PROTOCOL_TYPE.R_VERSUS_RECORD_TEAM);
                WaitingUI.Active(false);
                return Result.Failed;
            }
            return Result.OK;
        }

        /// <summary>
        /// Consumes the team-record answer. Only the lock, the waiting UI and the result are
        /// handled; the payload is not read.
        /// </summary>
        public static Result OnRecv_A_VERSUS_RECORD_TEAM(PacketRead reader)
        {
            Packet.Unlock(PROTOCOL_TYPE.R_VERSUS_RECORD_TEAM);
            WaitingUI.Active(false);

            Result result = new Result(reader);
            if (result.isOK == true)
            {
                // 팀별 시즌 기록
                // 받지 말자
            }

            return result;
        }

        public static Result OnSend_R_VERSUS_RECORD_PLAYER(byte btType)
        {
            if (!Packet.Lock(PROTOCOL_TYPE.R_VERSUS_RECORD_PLAYER)) return Result.Locked;
            WaitingUI.Active(true);

            PacketWriter writer = netMgr.PacketEx(
                PROTOCOL_TYPE.R_VERSUS_RECORD_PLAYER,
                PACKET_ENCRYPT_TYPE.pET_NONE
            );

            writer.Serialize(btType);

            if (!writer.SendPacketEx())
            {
                Packet.Unlock(PROTOCOL_TYPE.R_VERSUS_RECORD_PLAYER);
                WaitingUI.Active(false);
                return Result.Failed;
            }
            return Result.OK;
        }

        /// <summary>
        /// Consumes the player-record answer in the same way: it releases the lock and the UI, and
        /// reads only the result.
        /// </summary>
        public static Result OnRecv_A_VERSUS_RECORD_PLAYER(PacketRead reader)
        {
            Packet.Unlock(PROTOCOL_TYPE.R_VERSUS_RECORD_PLAYER);
            WaitingUI.Active(false);

            Result result = new Result(reader);
            if (result.isOK == true)
            {
                // 선수별 시즌기록
                // 받지 말자
            }

            return result;
        }

        /// <summary>
        /// Requests the total versus record for one mode byte, following the same lock, waiting-UI
        /// and send pattern as the other requests.
        /// </summary>
        public static Result OnSend_R_VERSUS_RECORD_TOTAL(byte btType)
        {
            if (!Packet.Lock(PROTOCOL_TYPE.R_VERSUS_RECORD_TOTAL)) return Result.Locked;
            WaitingUI.Active(true);

            PacketWriter writer = netMgr.PacketEx(
                PROTOCOL_TYPE.R_VERSUS_RECORD_TOTAL,
                PACKET_ENCRYPT_TYPE.pET_NONE
            );

            writer.Serialize(btType);

            if (!writer.SendPacketEx())
            {
                Packet.Unlock(PROTOCOL_TYPE.R_VERSUS_RECORD_TOTAL);
                WaitingUI.Active(false);
                return Result.Failed;
            }
            return Result.OK;
        }
    }
}
