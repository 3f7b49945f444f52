namespace Match
{
	//-- Desc : the settings of one match (DataManager.setInfo): game, stadium, weather, rules, innings
	public class SetInfo
	{
		public int gameNo;							//!< game number of the schedule / server
		public int seasonNo;
		public int stadiumTID;
		public int timeTID;							//!< time of day
		public int weatherTID;
		public int temperature;
		public GameLevel gameLevel = GameLevel.Normal;
		public BallCountRule gameRule = BallCountRule.Normal;
		public PlayStyle playStyle = PlayStyle.All;
		public int startInning = 1;
		public int endInning = 9;
		public int passInning;						//!< innings skipped before play starts
		public bool isWithDH;						//!< designated hitter
		public bool isAllStar;
		public bool isTieBreaking;
		public bool isPlacementMatch;				//!< my club placement match (against the computer, nothing reported in the game)

		public void Reset()
		{
			gameNo = 0;
			seasonNo = 0;
			stadiumTID = 0;
			timeTID = 0;
			weatherTID = 0;
			temperature = 0;
			gameLevel = GameLevel.Normal;
			gameRule = BallCountRule.Normal;
			playStyle = PlayStyle.All;
			startInning = 1;
			endInning = 9;
			passInning = 0;
			isWithDH = false;
			isAllStar = false;
			isTieBreaking = false;
			isPlacementMatch = false;
		}
	}
}
