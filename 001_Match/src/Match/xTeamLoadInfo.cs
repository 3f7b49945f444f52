using System.Collections.Generic;

namespace Match
{
	//-- Desc : the state of one team in a match that goes on (GameLoader): records, substitutions, runs per inning
	public class xTeamLoadInfo
	{
		public int userID;
		public int teamTID;
		public int pitchCount;							//!< pitches of the current pitcher
		public int batterIndex;							//!< batting order
		public int holdCondition;
		public List<xPlayerData> players = new List<xPlayerData>();
		public List<xInningScore> inningScore = new List<xInningScore>();
		public List<xChangeData> changeDatas = new List<xChangeData>();
		public List<xPlayerRecord> pitcherRecords = new List<xPlayerRecord>();
		public List<xPlayerRecord> batterRecords = new List<xPlayerRecord>();
		public List<xStreakRecord> streakRecords = new List<xStreakRecord>();
		public List<IRecord> seasonRecords;

		//-- Desc : runs of all innings
		public int totalScore
		{
			get
			{
				int sum = 0;
				foreach (xInningScore s in inningScore) sum += s.score;
				return sum;
			}
		}
	}
}
