using MyClub;

//-- Desc : one entry of the club's auction purchase or listing history (A_AUCTION_HISTORY_BUY / _REGIST)
namespace Net
{
	public class AuctionHistory
	{
		//-- how the trade ended up, as the server sends it (one byte)
		public enum State
		{
			Ing,			//!< still on sale
			Wating,			//!< bid placed, waiting for the close
			Fail,			//!< not sold / outbid
			Success,		//!< sold / bought
		}

		public SellType	sellType;
		public int		cardTID;
		public long		price;
		public State	state;
		public double	date;			//!< time of the trade as the server sends it
	}
}
