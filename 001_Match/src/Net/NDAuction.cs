/*
 * Plain data for club card auctions: a listed trade with its card and price range, the price
 * bounds for registering a card, weekly hot issue summaries with their slot data, single hot issue
 * entries, and the settlement of a received trade.
 */
using System.Collections.Generic;
using static MyClubAuctionHotIssueScene;

namespace Net
{
    public class AuctionGoodsInfo
    {
        public long tradeNo;
        public PlayerBase playerBase;

        public long minPrice;
        public long maxPrice;
        public long startPrice;
        public long avgPrice;
        public byte sellType;
    }

    public class AuctionRegistInfo
    {
        public int cardTID;
        public int cardUID;
        public long minPrice;
        public long maxPrice;
        public long avgPrice;
        public long basePrice;
    }

    public class AuctionHotIssueInfo
    {
        public int startDate;
        public int nowDate;
        /// <summary>
        /// This flag is kept as a raw byte rather than a bool.
        /// </summary>
        public byte isPrevExists;
        public byte prevWeek;
        /// <summary>
        /// SlotData is reached through the using static directive for MyClubAuctionHotIssueScene.
        /// </summary>
        public List<SlotData> lstPlayerDatas;
    }

    public class AuctionHotIssueItemInfo
    {
        public byte type;
        public int cardTID;
        public long value;
    }

    public class AuctionGoodsRecv
    {
        public int cardTID;
        public long tradeNo;
        public long bidPrice;
        public long commissionPrice;
        public long rewardPrice;
        public bool isBuy;
    }
}
