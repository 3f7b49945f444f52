namespace MyClub
{
	//-- Desc : the state of a card combine (trade) in progress: the expected price or regen value, the champion flag and the retries left
	public class RecruitTradeData
	{
		public int	price			{ get; private set; }		//!< price (or expected regen) the last reply gave
		public bool	isChampion		{ get; private set; }
		public int	retryCount		{ get; private set; }		//!< retries left
		public bool	isVaild			{ get; private set; }		//!< a combine is in progress

		public void SetResult(int price, bool isChampion)
		{
			this.price		= price;
			this.isChampion	= isChampion;
			isVaild			= true;
		}

		public void SetRetryCount(int count)
		{
			retryCount = count;
		}

		//-- the combine ended (the card was recruited)
		public void Clear()
		{
			price		= 0;
			isChampion	= false;
			retryCount	= 0;
			isVaild		= false;
		}
	}
}
