using System.Collections.Generic;

namespace MyClub
{
	//-- Desc : the club's state in one versus type (action or highlight): current rank, records, the match being played
	public class VersusInfo
	{
		public VersusType		type		{ get; private set; }
		public VersusRank		curRank		{ get; private set; }
		public VersusRecord		record		{ get; private set; }
		public VersusMatchInfo	matchInfo;								//!< the match being played
		public bool				isContinue	{ get; private set; }		//!< a match was left unfinished and can go on

		public int matchCount { get { return record.matchCount; } }	//!< matches played (the next game number)

		public VersusInfo(VersusType type)
		{
			this.type	= type;
			curRank		= new VersusRank();
			record		= new VersusRecord();
		}

		public void Reset()
		{
			curRank.SetRank((byte)type, 0, 0);
			record.Clear();
			matchInfo	= null;
			isContinue	= false;
		}

		public void SetCurrRank(int rank, int rankPoint)
		{
			curRank.SetRank((byte)type, rank, rankPoint);
		}

		public void SetContinue(byte continueVal)
		{
			isContinue = 1 == continueVal;			// 0: no, 1: go on
		}

		public void SetMatchInfo(VersusMatchInfo info)
		{
			matchInfo = info;
		}

		//-- a card's record: made once per card UID and kept
		public PitcherRecord MakePitcherSeasonRecord(int uID, int tID, int teamTID)	{ return Make(record.seasonPitcherRecords, uID, () => new PitcherRecord(uID, tID, teamTID)); }
		public BatterRecord MakeBatterSeasonRecord(int uID, int tID, int teamTID)	{ return Make(record.seasonBatterRecords, uID, () => new BatterRecord(uID, tID, teamTID)); }
		public PitcherRecord MakePitcherTotalRecord(int uID, int tID, int teamTID)	{ return Make(record.totalPitcherRecords, uID, () => new PitcherRecord(uID, tID, teamTID)); }
		public BatterRecord MakeBatterTotalRecord(int uID, int tID, int teamTID)	{ return Make(record.totalBatterRecords, uID, () => new BatterRecord(uID, tID, teamTID)); }

		public void ResetTotalRecord()
		{
			record.ResetTotal();
		}

		//-- recent matches: the reply lists them by index
		public void SetRecentRecordTeamInfo(int index, VersusRecentTeam team)
		{
			while (record.recentRecords.Count <= index)
				record.recentRecords.Add(new VersusRecentRecord());
			record.recentRecords[index].SetTeamInfo(team);
		}

		public void OnSortRecentRecordByTime()
		{
			record.recentRecords.Sort(CompareByTime);
		}

		//-- match history pages
		public void ClearTeamSeasonRecord()
		{
			record.teamSeasonRecords.Clear();
		}

		public void AddTeamSeasonRecord(VersusRecentRecord recentRecord)
		{
			if (recentRecord != null)
				record.teamSeasonRecords.Add(recentRecord);
		}

		public void OnSortTeamSeasonRecord()
		{
			record.teamSeasonRecords.Sort(CompareByTime);
		}

		//-- newest first
		static int CompareByTime(VersusRecentRecord l, VersusRecentRecord r)
		{
			return r.dateTime.CompareTo(l.dateTime);
		}

		static T Make<T>(Dictionary<int, T> records, int uID, System.Func<T> create)
		{
			T rec;
			if (!records.TryGetValue(uID, out rec))
			{
				rec = create();
				records.Add(uID, rec);
			}
			return rec;
		}
	}
}
