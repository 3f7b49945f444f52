//-- Desc : the reply to a mastery page reset: what it cost and the points given back for the page
namespace Mastery
{
	public class ResetCacheData
	{
		public MoneyType	costType;
		public int			costValue;
		public int			point;			//!< points returned by the reset
		public int			page;			//!< the mastery page reset
	}
}
