using System.Collections.Generic;

namespace MyClub
{
	//-- Desc : a club's records in one versus type: the win/draw/lose counts, the per-player season and all-time records,
	//          the team's totals per season and over all seasons, and the match history pages
	public class VersusRecord
	{
		public int winCount;
		public int drawCount;
		public int loseCount;

		//-- this season's player records (A_VERSUS_INFO), by card UID; the UID lists keep the server's order
		public Dictionary<int, PitcherRecord>	seasonPitcherRecords	= new Dictionary<int, PitcherRecord>();
		public Dictionary<int, BatterRecord>	seasonBatterRecords		= new Dictionary<int, BatterRecord>();
		public List<int>						lstSeasonPitcherUID		= new List<int>();
		public List<int>						lstSeasonBatterUID		= new List<int>();

		//-- all-time player records (A_VERSUS_RECORD_TOTAL), by card UID
		public Dictionary<int, PitcherRecord>	totalPitcherRecords		= new Dictionary<int, PitcherRecord>();
		public Dictionary<int, BatterRecord>	totalBatterRecords		= new Dictionary<int, BatterRecord>();
		public List<int>						lstTotalPitcherUID		= new List<int>();
		public List<int>						lstTotalBatterUID		= new List<int>();

		//-- the team's totals per season and over all seasons
		public List<VersusSeasonRecord>			teamTotalRecords		= new List<VersusSeasonRecord>();
		public VersusSeasonRecord				teamTotalAllRecords		= new VersusSeasonRecord();

		//-- recent matches (the info reply) and the paged match history
		public List<VersusRecentRecord>			recentRecords			= new List<VersusRecentRecord>();
		public List<VersusRecentRecord>			teamSeasonRecords		= new List<VersusRecentRecord>();
		public int								teamSeasonRecordPage;
		public bool								isTeamSeasonRecordMaxPage;		//!< the last history page was read

		public int matchCount { get { return winCount + drawCount + loseCount; } }

		//-- clears this season's player records and the recent matches (the counts stay: the reply sets them first)
		public void Reset()
		{
			seasonPitcherRecords.Clear();
			seasonBatterRecords.Clear();
			lstSeasonPitcherUID.Clear();
			lstSeasonBatterUID.Clear();
			recentRecords.Clear();
		}

		public void ResetTotal()
		{
			totalPitcherRecords.Clear();
			totalBatterRecords.Clear();
			lstTotalPitcherUID.Clear();
			lstTotalBatterUID.Clear();
		}

		public void Clear()
		{
			winCount = drawCount = loseCount = 0;
			Reset();
			ResetTotal();
			teamTotalRecords.Clear();
			teamTotalAllRecords.Clear();
			teamSeasonRecords.Clear();
			teamSeasonRecordPage = 0;
			isTeamSeasonRecordMaxPage = false;
		}
	}
}
