/*
 * Builds request packets for the game server and parses its replies for shop listings, single shop
 * entries, purchases, card pack openings, and item use and deletion, plus the emblem and UI skin
 * blocks nested in purchase replies. Each request follows one pattern: take the per-protocol lock
 * through Packet.Lock, show the waiting overlay, serialize the arguments and send. The matching
 * reply handler releases that lock and hides the overlay before reading the Result header. Replies
 * are read strictly in wire order, so every field must be consumed even when it is unused, or
 * every later field is misread. Parsed state goes into the shared singleton managers reached
 * through the private accessors.
 */
using System.Collections.Generic;
using System;
using UnityEngine;
using User;

namespace Net
{
    public static partial class GProtocol
    {
        #region Emblem
        /// <summary>
        /// Reads a one-byte count followed by that many fixed-size emblem records and adds each one
        /// to the user's emblem manager. It takes no lock and returns nothing because it runs
        /// inside another reply, and a count of zero reads nothing more.
        /// </summary>
        public static void OnRead_A_EMBLEM_INFO(PacketRead reader)
        {
			int count = reader.ReadByte();
			for (var idx = 0; idx < count; ++idx)
			{
                // Grade and equip arrive as bytes, and only a value of exactly 1 becomes true, so
                // a byte of 2 counts as false.
                int uID = reader.ReadInt32();
                byte btGrade = reader.ReadByte();
                byte btEquip = reader.ReadByte();
                short itemTID = (Int16)reader.ReadInt16();
                Int32 expireTime = reader.ReadInt32();

                // The constructor takes the equip flag before the grade flag, which is the reverse
                // of the order in which they are read.
                userInfo.emblemMgr.Add(new EmblemBase(uID, (1 == btEquip), (1 == btGrade), itemTID, expireTime));
            }
        }
        #endregion Emblem

        #region UISkin
        /// <summary>
        /// Uses the same record layout as the emblem block, but the results go to the skin manager.
        /// </summary>
        public static void OnRead_A_UISKIN_INFO(PacketRead reader)
        {
            int count = reader.ReadByte();
            for (var idx = 0; idx < count; ++idx)
            {
                int uID = reader.ReadInt32();
                byte btGrade = reader.ReadByte();
                byte btEquip = reader.ReadByte();
                short itemTID = (Int16)reader.ReadInt16();
                Int32 expireTime = reader.ReadInt32();

                userInfo.skinMgr.Add(new SkinBase(uID, (1 == btEquip), (1 == btGrade), itemTID, expireTime));
            }
        }
        #endregion UISkin

        #region Shop
        /// <summary>
        /// Requests the goods list for one shop category. It returns Locked without sending while a
        /// request of this type is still pending, and the lock stays held until OnRecv_A_SHOP_LIST
        /// releases it.
        /// </summary>
        public static Result OnSend_R_SHOP_LIST(byte btCategory)
        {
            if (!Packet.Lock(PROTOCOL_TYPE.R_SHOP_LIST))
                return Result.Locked;

            // The overlay shown here is hidden again by the reply handler.
            WaitingUI.Active(true);

            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_SHOP_LIST, PACKET_ENCRYPT_TYPE.pET_NONE);
            writer.Serialize(btCategory);
            if (!writer.SendPacketEx())
                return Result.Failed;

            return Result.OK;
        }

        /// <summary>
        /// Unlocks and hides the overlay before anything else, so both are cleared even when the
        /// Result is an error. On success it replaces the cached goods of the returned category
        /// with the received entries.
        /// </summary>
        public static Result OnRecv_A_SHOP_LIST(PacketRead reader)
        {
            Packet.Unlock(PROTOCOL_TYPE.R_SHOP_LIST);
            WaitingUI.Active(false);
            Result ret = new Result(reader);
            if (ret.isOK)
            {
                int shopCategory = (int)reader.ReadByte();
                // Clearing before adding means the category holds only the latest list, and a
                // reply with zero goods leaves it empty.
                shopMgr.ClearGoods(shopCategory);

                int goodsCount = reader.ReadByte();
                for (int i = 0; i < goodsCount; ++i)
                {
                    GoodsData gData = new GoodsData();
                    gData.shopUID = reader.ReadInt32();
                    gData.elementType = (ShopElementType)reader.ReadByte();
                    gData.subCategory = reader.ReadByte();
                    gData.goodsTitle = reader.ReadString();
                    gData.goodsDescript = reader.ReadString();
                    gData.orderNo = reader.ReadInt32();
                    // These date and period values are read only to move the reader past them;
                    // they are not stored.
                    int startDate = reader.ReadInt32();
                    int endDate = reader.ReadInt32();
                    int usePeriod = reader.ReadInt32();
                    int period = reader.ReadInt32();
                    int specialEndDate = reader.ReadInt32();
                    gData.moneyType = (MoneyType)reader.ReadByte();
                    gData.itemTID = reader.ReadInt32();
                    // Each entry carries exactly one event tag byte.
                    for (int ii = 0; ii < 1; ++ii)
                    {
                        gData.eventTags.Add((int)reader.ReadByte());
                    }
                    gData.backColorTID = reader.ReadByte();
                    gData.backBGName = reader.ReadString();

                    // Each entry always has three purchase slots on the wire. All six values of a
                    // slot are read before the count check so the reader stays aligned, and slots
                    // with a count of zero or less are dropped. For example, counts 10, 0 and 30
                    // give two buy options from slots 0 and 2, so positions in buyOptions need not
                    // match wire slot numbers.
                    for (int j = 0; j < 3; ++j)
                    {
                        int itemTID = reader.ReadInt32();
                        int itemCount = reader.ReadInt32();
                        int priceOriginal = reader.ReadInt32();
                        int priceDiscount = reader.ReadInt32();
                        int bonusItemTID = reader.ReadInt32();
                        int bonusItemCount = reader.ReadInt32();

                        if (0 >= itemCount)
                            continue;

                        Shop.BuyOption buyOption = new Shop.BuyOption();
                        buyOption.itemCount = itemCount;
                        buyOption.priceOriginal = priceOriginal;
                        buyOption.priceDiscount = priceDiscount;
                        buyOption.bonusItem = new ItemUnitEx(bonusItemTID, bonusItemCount);
                        gData.buyOptions.Add(buyOption);
                    }

                    shopMgr.AddGoods(shopCategory, gData);
                }
                Debug.LogFormat("[SHOP] {0} Category Goods Count = {1}", shopCategory, goodsCount);
            }
            return ret;
        }

        /// <summary>
        /// Requests a single shop entry by link id, using the same lock and overlay pattern as the
        /// list request.
        /// </summary>
        public static Result OnSend_R_SHOP_ELEMENT(int shopLinkID)     // shop_link
        {
            if (!Packet.Lock(PROTOCOL_TYPE.R_SHOP_ELEMENT))
                return Result.Locked;

            WaitingUI.Active(true);

            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_SHOP_ELEMENT, PACKET_ENCRYPT_TYPE.pET_NONE);
            writer.Serialize(shopLinkID);
            if (!writer.SendPacketEx())
                return Result.Failed;

            return Result.OK;
        }

        /// <summary>
        /// Parses one entry with the same layout as a list entry, except that the category is a
        /// four-byte integer and each buy option also keeps its item TID. The entry comes back
        /// through goodsData rather than being stored in the shop manager, and on an error Result
        /// goodsData keeps the value the caller passed in.
        /// </summary>
        public static Result OnRecv_A_SHOP_ELEMENT(PacketRead reader, ref GoodsData goodsData)  // shop_link
        {
            Packet.Unlock(PROTOCOL_TYPE.R_SHOP_ELEMENT);
            WaitingUI.Active(false);
            Result ret = new Result(reader);
            if (ret.isOK)
            {
                // The category is read only to keep the reader aligned and is not used.
                int shopCategory = reader.ReadInt32();

                goodsData = new GoodsData();
                goodsData.shopUID = reader.ReadInt32();
                goodsData.elementType = (ShopElementType)reader.ReadByte();
                goodsData.subCategory = reader.ReadByte();
                goodsData.goodsTitle = reader.ReadString();
                goodsData.goodsDescript = reader.ReadString();
                goodsData.orderNo = reader.ReadInt32();
                int startDate = reader.ReadInt32();
                int endDate = reader.ReadInt32();
                int usePeriod = reader.ReadInt32();
                int period = reader.ReadInt32();
                int specialEndDate = reader.ReadInt32();
                goodsData.moneyType = (MoneyType)reader.ReadByte();
                goodsData.itemTID = reader.ReadInt32();
                for (int ii = 0; ii < 1; ++ii)
                {
                    goodsData.eventTags.Add((int)reader.ReadByte());
                }
                goodsData.backColorTID = reader.ReadByte();
                goodsData.backBGName = reader.ReadString();

                for (int j = 0; j < 3; ++j)
                {
                    int itemTID = reader.ReadInt32();
                    int itemCount = reader.ReadInt32();
                    int priceOriginal = reader.ReadInt32();
                    int priceDiscount = reader.ReadInt32();
                    int bonusItemTID = reader.ReadInt32();
                    int bonusItemCount = reader.ReadInt32();

                    if (0 >= itemCount)
                        continue;

                    Shop.BuyOption buyOption = new Shop.BuyOption();
                    buyOption.itemTID = itemTID;
                    buyOption.itemCount = itemCount;
                    buyOption.priceOriginal = priceOriginal;
                    buyOption.priceDiscount = priceDiscount;
                    buyOption.bonusItem = new ItemUnitEx(bonusItemTID, bonusItemCount);
                    goodsData.buyOptions.Add(buyOption);
                }
            }
            return ret;
        }

        /// <summary>
        /// Sends a purchase of one slot of a shop entry. The slot index is a single byte.
        /// </summary>
        public static Result OnSend_R_SHOP_BUY(int shopUID, byte btSlotIndex)            // shop_buy
        {
            if (!Packet.Lock(PROTOCOL_TYPE.R_SHOP_BUY))
                return Result.Locked;

            WaitingUI.Active(true);

            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_SHOP_BUY, PACKET_ENCRYPT_TYPE.pET_NONE);
            writer.Serialize(shopUID);
            writer.Serialize(btSlotIndex);
            if (!writer.SendPacketEx())
                return Result.Failed;

            return Result.OK;
        }

        /// <summary>
        /// On success it builds a ShopBuyList of what was gained and applies the new balances to
        /// the user. On failure buyList stays null, so callers must check the Result before using
        /// it.
        /// </summary>
        public static Result OnRecv_A_SHOP_BUY(PacketRead reader, out ShopBuyList buyList)       // shop_buy
        {
            Packet.Unlock(PROTOCOL_TYPE.R_SHOP_BUY);
            WaitingUI.Active(false);
            buyList = null;
            Result ret = new Result(reader);
            if (ret.isOK)
            {
                buyList = new ShopBuyList();
                buyList.shopUID = reader.ReadInt32();
                byte bPackOpen = reader.ReadByte();
                buyList.isPackOpen = (bPackOpen > 0 ? true : false);
                int itemTID = reader.ReadInt32();
                int itemCount = reader.ReadInt32();
                // Currency TIDs are left out here, because currency gains are listed from the
                // dedicated amount fields read further down.
                if (itemTID != ItemTBL.goldTID && itemTID != ItemTBL.cashTID && itemTID != ItemTBL.mileageTID)
                    buyList.getItems.Add(new ItemUnitEx(itemTID, itemCount));

                int cardTID = reader.ReadInt32();
                int cardCount = reader.ReadInt32();
                int starPoint = reader.ReadInt32();
                // A card TID of zero or less means no card was given. The card count is listed as
                // an item, while the star point is read only to advance the reader.
                if (0 < cardTID)
                {
                    if (cardTID > 0 && cardTID != ItemTBL.goldTID && cardTID != ItemTBL.cashTID && cardTID != ItemTBL.mileageTID)
                        buyList.getItems.Add(new ItemUnitEx(cardTID, cardCount));
                }
                
                // These nested blocks update the item, emblem and skin managers directly. They
                // must be read in this order because they sit between the card fields and the
                // money fields on the wire.
                OnRead_A_ITEM_INFO(reader);    // 아이템 정보
                OnRead_A_EMBLEM_INFO(reader);    // 엠블렘 정보
                OnRead_A_UISKIN_INFO(reader);    // UI 스킨 정보

                // The condition item fields are read only to keep the reader aligned.
                int condItemTID = reader.ReadInt32();
                int condItemUID = reader.ReadInt32();
                int condItemCount = reader.ReadInt32();
                long newGold = reader.ReadInt64();
                long newCash = reader.ReadInt64();
                long newMileage = reader.ReadInt64();
                int newClubSP = reader.ReadInt32();
                long newClubTP = reader.ReadInt64();
                int newClubTeamSP = 0;
                // Only positive gains are listed, so a purchase that yields no gold adds no gold
                // entry. Club SP and TP gains are read but not listed.
                if (0 < newGold)
                    buyList.getItems.Add(new ItemUnitEx(ItemTBL.goldTID, newGold));
                if (0 < newCash)
                    buyList.getItems.Add(new ItemUnitEx(ItemTBL.cashTID, newCash));
                if (0 < newMileage)
                    buyList.getItems.Add(new ItemUnitEx(ItemTBL.mileageTID, newMileage));

                // The absolute balances that follow overwrite the user's money. Team SP is not on
                // the wire and is always set to zero.
                long currGold = reader.ReadInt64();
                long currCash = reader.ReadInt64();
                long currMileage = reader.ReadInt64();
                int currClubSP = reader.ReadInt32();
                long currClubTP = reader.ReadInt64();
                int currClubTeamSP = 0;
                userInfo.SetMoney(MoneyType.Gold,  currGold);
                userInfo.SetMoney(MoneyType.Cash, currCash);
                userInfo.SetMoney(MoneyType.Mileage, currMileage);
                userInfo.SetMoney(MoneyType.MyClubSP, currClubSP);
                userInfo.SetMoney(MoneyType.MyClubTP, currClubTP);
                userInfo.SetMoney(MoneyType.MyClubTeamSP, currClubTeamSP);
                }
            return ret;
        }
        #endregion Shop

        #region Card Pack
        /// <summary>
        /// Handles a pack opening pushed by the server: there is no request lock to release and no
        /// Result header, so it always returns OK. Each card record is a TID, a star point, a skill
        /// slot and three attribute integers. Cards the factory cannot build are skipped, so
        /// cardList can be shorter than the count that was sent.
        /// </summary>
        public static Result OnRecv_E_CARDPACK_OPEN(PacketRead reader, out CardPackOpen cardPackOpen)
        {
            WaitingUI.Active(false);

            cardPackOpen = new CardPackOpen();

            // The shop UID is read only to advance the reader.
            int shopUID = reader.ReadInt32();
            int cardCount = reader.ReadByte();
            for ( int i=0; i<cardCount; ++i)
            {
                int cardTID = reader.ReadInt32();               
                int starPoint =  reader.ReadInt32();
                int skillSlot = reader.ReadInt32();
                List<MyClub.Attribute> attribList = new List<MyClub.Attribute>();
                for (int ii=0; ii<3; ++ii)
                {
                    // Each attribute is numbered by its position, 0 to 2.
                    attribList.Add(new MyClub.Attribute(ii, reader.ReadInt32()));
                }
                PlayerBase pBase = PlayerFactory.BuildMyClubCard(cardTID, starPoint, attribList);
                if (null != pBase )
                {
                    // The condition is applied using the current day of week from Manage.Utility.
                    pBase.ApplyCondition(skillSlot, 0, Manage.Utility.dayOfWeek);
                    cardPackOpen.cardList.Add(pBase);
                }
            }
            
            return Result.OK;
        }
        #endregion Card Pack

        #region Inventory Item
        /// <summary>
        /// Requests use of a quantity of one inventory item, identified by its unique id.
        /// </summary>
        public static Result OnSend_R_INVENTORY_ITEM_USE(int itemUID, int itemCount)
        {
            if (!Packet.Lock(PROTOCOL_TYPE.R_INVENTORY_ITEM_USE))
                return Result.Locked;

            WaitingUI.Active(true);

            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_INVENTORY_ITEM_USE, PACKET_ENCRYPT_TYPE.pET_NONE);
            writer.Serialize(itemUID);
            writer.Serialize(itemCount);
            if (!writer.SendPacketEx())
                return Result.Failed;

            return Result.OK;
        }

        /// <summary>
        /// On success it consumes the item locally, overwrites account experience and money with
        /// the server's totals, and fills an ItemUseData with the bonus currencies. On failure
        /// itemUseData is null.
        /// </summary>
        public static Result OnRecv_A_INVENTORY_ITEM_USE(PacketRead reader, out ItemUseData itemUseData)
        {
            Packet.Unlock(PROTOCOL_TYPE.R_INVENTORY_ITEM_USE);
            WaitingUI.Active(false);
            itemUseData = null;
            Result ret = new Result(reader);
            if (ret.isOK)
            {
                itemUseData = new ItemUseData();

                int itemUID = reader.ReadInt32();
                int itemCount = reader.ReadInt32();
                byte bPackOpen = reader.ReadByte();
                // bonusValue, emblemTID and newGold are read but not used.
                long bonusValue = reader.ReadInt64();
                long bonusGold = reader.ReadInt64();
                long bonusCash = reader.ReadInt64();
                long bonusMileage = reader.ReadInt64();
                int emblemTID = reader.ReadInt32();

                long newGold = reader.ReadInt64();
                int remainitemCount = reader.ReadInt32();
                long accountExp = reader.ReadInt64();
                long account_Gold = reader.ReadInt64();
                long account_Cash = reader.ReadInt64();
                long account_Mileage = reader.ReadInt64();
                int account_ClubSP = reader.ReadInt32();
                long account_ClubTP = reader.ReadInt64();
                int account_ClubTeamSP = 0;

                // The local remaining count is compared with the server's. A mismatch is only
                // logged, and the local value is kept.
                ItemBase item = itemMgr.UseItem(itemUID, itemCount);
                if (item != null && item.itemCount != remainitemCount)
                    Debug.LogErrorFormat("Not match item remain counts ( {0}, {1} )", item.itemUID, item.itemCount);

                userInfo.account.accountExp = accountExp;
                userInfo.SetMoney(MoneyType.Gold, account_Gold);
                userInfo.SetMoney(MoneyType.Cash, account_Cash);
                userInfo.SetMoney(MoneyType.Mileage, account_Mileage);
                userInfo.SetMoney(MoneyType.MyClubSP, account_ClubSP);
                userInfo.SetMoney(MoneyType.MyClubTP, account_ClubTP);
                userInfo.SetMoney(MoneyType.MyClubTeamSP, account_ClubTeamSP);

                itemUseData.isOpen = (bPackOpen > 0 ? true : false);
                // If the item manager does not return an item for the UID, the used TID is
                // reported as 0.
                itemUseData.useItemTID = null != item ? item.itemTID : 0;
                itemUseData.useItemCount = itemCount;
                itemUseData.getGold = bonusGold;
                itemUseData.getCash = bonusCash;
                itemUseData.getMileage = bonusMileage;
            }
            return ret;
        }

        /// <summary>
        /// Requests deletion of an inventory item by its unique id.
        /// </summary>
        public static Result OnSend_R_INVENTORY_ITEM_DELETE(int invenUID)
        {
            if (!Packet.Lock(PROTOCOL_TYPE.R_INVENTORY_ITEM_DELETE))
                return Result.Locked;

            WaitingUI.Active(true);

            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_INVENTORY_ITEM_DELETE, PACKET_ENCRYPT_TYPE.pET_NONE);
            writer.Serialize(invenUID);
            if (!writer.SendPacketEx())
                return Result.Failed;

            return Result.OK;
        }

        /// <summary>
        /// On success it removes the item locally and reports its UID through uID. uID stays 0 on
        /// failure.
        /// </summary>
        public static Result OnRecv_A_INVENTORY_ITEM_DELETE(PacketRead reader, out int uID)
        {
            Packet.Unlock(PROTOCOL_TYPE.R_INVENTORY_ITEM_DELETE);
            WaitingUI.Active(false);
            uID = 0;
            Result ret = new Result(reader);
            if (ret.isOK)
            {
                uID = reader.ReadInt32();                        
                byte byPatchDelete = reader.ReadByte();
                byte byUniformDelete = reader.ReadByte();

                itemMgr.DelItem(uID);

                // The server flags whether the deleted item was the equipped patch or the equipped
                // uniform. A flag of exactly 1 unequips that slot, but only when the club's team
                // options are already loaded.
                if( 1 == byPatchDelete && null != myClubMgr.teamOption)
                    myClubMgr.TeamUnEquip(MyClub.EquipType.Patch);

                if (1 == byUniformDelete && null != myClubMgr.teamOption)
                    myClubMgr.TeamUnEquip(MyClub.EquipType.Uniform);
            }
            return ret;
        }
        #endregion Inventory Item

        #region Local
        /// <summary>
        /// These accessors fetch the shared singleton managers on every access; this class caches
        /// none of them.
        /// </summary>
        private static UserInfo userInfo { get { return Singleton<UserInfo>.Inst; } }
        private static NetworkManager netMgr { get { return Singleton<NetworkManager>.Inst; } }
        private static Match.GameManager gameMgr { get { return Match.Instance.gameMgr; } }
        private static ItemManager itemMgr { get { return Singleton<ItemManager>.Inst; } }
        private static MyClubManager myClubMgr { get { return Singleton<MyClubManager>.Inst; } }
        private static QuickMatchManager quickMatchMgr { get { return Singleton<QuickMatchManager>.Inst; } }
        private static ShopManager shopMgr { get { return Singleton<ShopManager>.Inst; } }
        private static LeagueManager leagueMgr { get { return Singleton<LeagueManager>.Inst; } }
        private static FriendsManager friendMgr { get { return Singleton<FriendsManager>.Inst; } }
        private static EventModeManager eventModeMgr { get { return Singleton<EventModeManager>.Inst; } }
        private static ChampionshipManager champMgr { get { return Singleton<ChampionshipManager>.Inst; } }
        private static MissionManager missionMgr { get { return Singleton<MissionManager>.Inst; } }

        /// <summary>
        /// Fetches the device id from GameGlobal and writes it, together with the server type, to
        /// the error log channel before returning it.
        /// </summary>
        private static string GetDeviceID(SERVER_TYPE serverType)
        {
            string devID = GameGlobal.GetDeviceID();
            Debug.LogErrorFormat(" [{1}] Try to login !! DeviceID = {0}", devID, serverType.ToString());
            return devID;
        }

        /// <summary>
        /// Reads only a card UID and TID and builds a new card from them. pBase is whatever the
        /// factory returns.
        /// </summary>
        public static void OnRead_PLAYER_CARD(PacketRead reader, out PlayerBase pBase)
        {
            int cardUID = reader.ReadInt32();       // card UID
            int cardTID = reader.ReadInt32();       // card TID

            pBase = PlayerFactory.BuildNewCard(cardUID, cardTID);
        }
        #endregion Local

        #region game internal usage
        /// <summary>
        /// Writes a one-byte count followed by the UID of each mission. It uses no lock or overlay
        /// and ignores the send result, so it always returns OK.
        /// </summary>
        public static Result OnSend_N_MISSION_OUTBREAK_REWARD( List<Match.Mission> lst )
        {
            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.N_MISSION_OUTBREAK_REWARD, PACKET_ENCRYPT_TYPE.pET_NONE);
            writer.Serialize((byte)lst.Count);
            for (int i = 0; i < lst.Count; ++i)
            {
                writer.Serialize(lst[i].uID);
            }
            writer.SendPacketEx();
            return Result.OK;
        }

        /// <summary>
        /// Sends a free-text command string to the server without taking a lock or showing the
        /// overlay.
        /// </summary>
        public static Result OnSend_N_COMMAND_CHEAT(string msg)  // input cheat
        {
            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.N_COMMAND_CHEAT, PACKET_ENCRYPT_TYPE.pET_NONE);
            writer.Serialize(msg);

            if (!writer.SendPacketEx())
                return Result.Failed;

            return Result.OK;
        }
        #endregion
    }
}
