namespace MyClub
{
	//-- Desc : one card on the club auction: the trade, its prices and bids, the card with its training and attributes, and its timers
	public class AuctionGoods
	{
		public long		tradeNo;
		public SellType	sellType;
		public int		userKey_Regist;			//!< account that listed it
		public int		userKey_Buy;			//!< account holding the highest bid (0: none)
		public long		startPrice;
		public long		highPrice;				//!< highest bid
		public int		bidCount;
		public bool		isRegistBid;			//!< this user has bid on it

		public int			cardTID		{ get; private set; }
		public int			cardUID		{ get; private set; }
		public PlayerBase	player		{ get; private set; }
		public int[]		trainings	{ get; private set; }		//!< training levels, PlayerDetailStat order
		public int[]		attributes	{ get; private set; }		//!< the three attribute values
		public ExpireTimer	remainTimer;		//!< time left on sale
		public ExpireTimer	waitTimer;		//!< wait before the sale closes
		public ExpireTimer	expireTimer;		//!< time left of the auction round

		public AuctionGoods()
		{
			remainTimer	= new ExpireTimer();
			waitTimer	= new ExpireTimer();
			expireTimer	= new ExpireTimer();
		}

		public void Build(int cardTID, int cardUID, int remainHour, int remainSecond, int[] trainings, int[] attributes)
		{
			this.cardTID	= cardTID;
			this.cardUID	= cardUID;
			this.trainings	= trainings;
			this.attributes	= attributes;
			player			= PlayerFactory.BuildNewCard(cardTID);
			remainTimer.Active(remainHour * 3600 + remainSecond);
		}

		public void ActiveTimer(int waitSec, int expireSec)
		{
			waitTimer.Active(waitSec);
			expireTimer.Active(expireSec);
		}
	}
}
