namespace User
{
	//-- Desc : the user's own play record of one mode (league, my club, quick match): pitcher and batter totals and the play pattern
	public class Record
	{
		public int[] pitcherRecord		{ get; private set; }	//!< 18 values, PitcherRecord.Type order
		public int[] batterRecord		{ get; private set; }	//!< 18 values, BatterRecord.Type order
		public UserPlayPattern playPattern	{ get; private set; }

		public Record ()
		{
			pitcherRecord = new int[18];
			batterRecord = new int[18];
			playPattern = new UserPlayPattern();
		}
	}
}
