namespace MyClub
{
	//-- Desc : one hired club staff (farm coach, training coach or trainer) and the time its contract runs
	public class StaffSlot
	{
		public MyClubStaffConstData.Type	type		{ get; private set; }
		public int							uID			{ get; private set; }		//!< staff TID; 0: none
		public ExpireTimer					expireTimer;
		public double						rate		{ get; private set; }		//!< the staff's bonus rate

		public bool isVaild { get { return 0 < uID && !expireTimer.isExpire; } }

		public StaffSlot(MyClubStaffConstData.Type type)
		{
			this.type = type;
			Reset();
		}

		public void Set(int uID, int expireTime, double rate)
		{
			this.uID	= uID;
			this.rate	= rate;
			expireTimer.Active(expireTime);
		}

		public void Reset()
		{
			uID			= 0;
			rate		= 0;
			expireTimer	= new ExpireTimer();
		}
	}
}
