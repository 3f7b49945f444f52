using System.Collections.Generic;
using System.Linq;

namespace MyClub
{
	//-- Desc : the club auction as the client knows it: the recruit (search) pages, the interest (favourite) cards, the cards this club listed and the ones it bid on
	public class AuctionManager
	{
		//-- a list of goods on the auction
		public class GoodsList
		{
			public List<AuctionGoods> goods { get; private set; }

			public GoodsList()
			{
				goods = new List<AuctionGoods>();
			}

			public void ClearGoods()
			{
				goods.Clear();
			}

			public void AddGoods(AuctionGoods item)
			{
				if (item != null)
					goods.Add(item);
			}

			public void RemoveGoods(long tradeNo)
			{
				goods.RemoveAll(g => g.tradeNo == tradeNo);
			}

			//-- the sale that ends first comes first
			public void SortByRemain()
			{
				goods.Sort((l, r) => l.remainTimer.expireTime.CompareTo(r.remainTimer.expireTime));
			}
		}

		//-- a page of the auction search, with the bids the club may still make
		public class Recruit : GoodsList
		{
			public int	maxPage;
			public int	currPage;
			public int	remainBicCount;			//!< bids left today
			public int	maxBidCount;
			public bool	isDefault;				//!< the default list, not a search

			public void Clear()
			{
				ClearGoods();
				maxPage		= 0;
				currPage	= 0;
				isDefault	= false;
			}
		}

		//-- the cards (by TID) the club watches, and a page of their goods
		public class Interest : GoodsList
		{
			public List<int>	cardTIDs { get; private set; }
			public int			maxPage;
			public int			currPage;

			public Interest()
			{
				cardTIDs = new List<int>();
			}

			public bool IsInterest(int cardTID)		{ return cardTIDs.Contains(cardTID); }
			public void ClearInterest()				{ cardTIDs.Clear(); }

			public void AddInterest(int cardTID)
			{
				if (!cardTIDs.Contains(cardTID))
					cardTIDs.Add(cardTID);
			}

			public void RemoveInterest(int cardTID)
			{
				cardTIDs.Remove(cardTID);
			}

			public void ClearPage()
			{
				ClearGoods();
				maxPage		= 0;
				currPage	= 0;
			}
		}

		public Recruit		recruit		{ get; private set; }
		public Interest		interest	{ get; private set; }
		public GoodsList	regist		{ get; private set; }		//!< cards this club listed
		public GoodsList	bid			{ get; private set; }		//!< cards this club bid on
		public int			remainRegistCount;						//!< cards the club may still list

		public AuctionManager()
		{
			recruit		= new Recruit();
			interest	= new Interest();
			regist		= new GoodsList();
			bid			= new GoodsList();
		}

		//-- a bid was placed: the goods on the pages show its price as the highest bid
		public void ApplyBid(long tradeNo, long price)
		{
			foreach (AuctionGoods goods in recruit.goods.FindAll(g => g.tradeNo == tradeNo).Concat(interest.goods.FindAll(g => g.tradeNo == tradeNo)))
			{
				goods.highPrice		= price;
				goods.bidCount		+= 1;
				goods.isRegistBid	= true;
			}
		}

		//-- a sale closed (bought out): it leaves the pages
		public void RemoveGoods(long tradeNo)
		{
			recruit.RemoveGoods(tradeNo);
			interest.RemoveGoods(tradeNo);
		}
	}
}
