/*
 * Holds mail data read from packets: the mailbox list, the outcome of claiming mails, and the ids
 * of deleted mails. MailRecvData's readers all append to the same object, so the caller must call
 * them in the order their blocks appear in the packet. The money, items and cards gained end up
 * gathered in items and cards. ReadItems also registers every received item with the item manager,
 * so inventory state changes during parsing.
 */
using System.Collections.Generic;

namespace Net
{
    public class MailListData
    {
        public int                  maxMailCount;
        public List<MailData>       mailDatas = new List<MailData>();
    }

    public class MailData
    {
        public int                  mailUID;
        public byte                 mailType;
        public int                  itemTID;
        public long                 itemCount;
        public int                  cardTID;
        public int                  extraValue;
        public int                  remainSec;

        /// <summary>
        /// Reads one mail record in a fixed wire order. extraValue comes from a single byte, so it
        /// ranges from 0 to 255.
        /// </summary>
        public void Read(PacketRead reader)
        {
            mailUID = reader.ReadInt32();
            mailType = reader.ReadByte();
            itemTID = reader.ReadInt32();
            itemCount = reader.ReadInt64();
            cardTID = reader.ReadInt32();
            extraValue = reader.ReadByte();
            remainSec = reader.ReadInt32();
        }
    }

    public class MailRecvData
    {
        public int                  totalCount;             // 성공 실패 합 
        public List<int>            successMails = new List<int>();     // 성공 목록
        public List<int>            failedMails = new List<int>();      // 실패 목록
        public List<ItemUnitEx>     items = new List<ItemUnitEx>();
        public List<PlayerBase>     cards = new List<PlayerBase>();

        /// <summary>
        /// Reads two byte-counted lists of mail UIDs, successes first and then failures, and sets
        /// totalCount to their sum. For example, 3 successes and 1 failure give 4.
        /// </summary>
        public void ReadMails(PacketRead reader)
        {
            int successCount = reader.ReadByte();
            for (int i = 0; i < successCount; ++i)
            {
                int mailUID = reader.ReadInt32();
                successMails.Add(mailUID);
            }

            int failedCount = reader.ReadByte();
            for ( int i=0; i<failedCount; ++i)
            {
                int mailUID = reader.ReadInt32();
                failedMails.Add(mailUID);
            }

            totalCount = successCount + failedCount;
        }

        /// <summary>
        /// Reads the account money amounts and lists each positive one as an item under its
        /// currency TID. Zero or negative amounts are left out.
        /// </summary>
        public void ReadMoney(PacketRead reader)
        {
            long accountGold = reader.ReadInt64();
            long accountCash = reader.ReadInt64();
            long accountMileage = reader.ReadInt64();
            int accountMyClubSP = reader.ReadInt32();
            long accountMyClubTP = reader.ReadInt64();
            // Team SP is not on the wire, so it stays zero and is never listed.
            int accountMyClubTeamSP = 0;
            int accountChallengePoint = reader.ReadInt32();

            if (0 < accountGold)
                items.Add(new ItemUnitEx(ItemTBL.goldTID, accountGold));
            if (0 < accountCash)
                items.Add(new ItemUnitEx(ItemTBL.cashTID, accountCash));
            if (0 < accountMileage)
                items.Add(new ItemUnitEx(ItemTBL.mileageTID, accountMileage));
            if (0 < accountMyClubSP)
                items.Add(new ItemUnitEx(ItemTBL.myClubSPTID, (long)accountMyClubSP));
            if (0 < accountMyClubTP)
                items.Add(new ItemUnitEx(ItemTBL.myClubTPTID, accountMyClubTP));
            if (0 < accountMyClubTeamSP )
                items.Add(new ItemUnitEx(ItemTBL.myClubTeamSPTID, (long)accountMyClubTeamSP));
            if (0 < accountChallengePoint)
                items.Add(new ItemUnitEx(ItemTBL.challengePointTID, (long)accountChallengePoint));
        }

        /// <summary>
        /// Reads a byte-counted list of item records, registers each one with the item manager, and
        /// merges the counts into items by TID. For example, TID 100 with count 2 followed by TID
        /// 100 with count 3 gives one entry of 5. An entry already added by ReadMoney under the
        /// same TID is merged into as well.
        /// </summary>
        public void ReadItems(PacketRead reader, ItemManager itemMgr)
        {
            int count = (int)reader.ReadByte();
            for (int i = 0; i < count; ++i)
            {
                int itemUID = reader.ReadInt32();
                int itemTID = reader.ReadInt32();           // item TID
                int itemCount = reader.ReadInt32();         // item Count
                // The item type is not sent and is always passed as 0.
                byte itemType = 0;
                int itemExpireTime = reader.ReadInt32();    // 유효 기한
                int itemValue = reader.ReadInt32();

                itemMgr.AddItem(itemUID, itemTID, itemCount, itemType, itemExpireTime, itemValue);

                ItemUnitEx unit = FindItemUnit(itemTID);
                if( null == unit )
                {
                    // A new unit starts at zero, so the AddCount below sets its first amount.
                    unit = new ItemUnitEx(itemTID, 0);
                    items.Add(unit);
                }

                if( null != unit )
                    unit.AddCount(itemCount);
            }
        }

        /// <summary>
        /// Reads a byte-counted list of card records, each with 21 detail stat bytes and three
        /// attribute integers, builds club cards from them and appends each result to cards. It
        /// always returns true.
        /// </summary>
        public bool ReadCards(PacketRead reader, Roster roster)
        {
            int count = (int)reader.ReadByte();
            for (int i = 0; i < count; ++i)
            {
                int shopUID = reader.ReadInt32();    // card UID
                int cardTID = reader.ReadInt32();    // card TID
                int currExp = reader.ReadInt32();    // starpoint
                byte cardGrade = reader.ReadByte();  // card grade
                // The remaining time is not on the wire and is passed as 0.
                short remain_time = 0;
                int active_skillUID = reader.ReadInt32();    // skill UID

                StatUnit detailStat = StatUnit.Build();
                // Stat indexes 0 to 20 are cast directly to PlayerDetailStat.
                for (byte statIdx = 0; statIdx < 21; statIdx++)
                {
                    byte val = reader.ReadByte();
                    detailStat.Add((PlayerDetailStat)statIdx, (int)val);
                }

                List<MyClub.Attribute> attribs = new List<MyClub.Attribute>();
                for (int ii = 0; ii < 3; ++ii)
                {
                    attribs.Add(new MyClub.Attribute(ii, reader.ReadInt32()));
                }

                PlayerBase pBase = PlayerFactory.BuildMyClubCard(shopUID, cardTID, currExp, cardGrade, (int)remain_time, detailStat, attribs);
                if( null != pBase )
                {
                    pBase.ApplyCondition(active_skillUID, 0, Manage.Utility.dayOfWeek);

                }

                cards.Add(pBase);
            }

            return true;
        }

        /// <summary>
        /// Searches items in order and returns the first unit with the TID, or null if there is
        /// none.
        /// </summary>
        private ItemUnitEx FindItemUnit(int itemTID)
        {
            foreach (ItemUnitEx unit in items)
            {
                if (unit.itemTID == itemTID)
                    return unit;
            }
            return null;
        }
    }
    
    public class MailDelData
    {
        public List<int>            mails = new List<int>();

        /// <summary>
        /// Reads a single mail UID per call and appends it, so a packet with several UIDs needs one
        /// call per UID.
        /// </summary>
        public void ReadMails(PacketRead reader)
        {
            int mailUID = reader.ReadInt32();
            mails.Add(mailUID);
        }
    }
}
