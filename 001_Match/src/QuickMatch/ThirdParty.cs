/*
 * Plain data holders for quick match: a team's side and roster, a win/loss record with its game
 * history, a top player's value and friend match settings. MainMenuInfo caches the leader teams
 * computed from a Statistic.
 */
namespace QuickMatch
{
	public class Team
	{
		public int		teamTID;
		public bool		isMyTeam;
		public FieldType	fieldType;
		public Roster		roster;			// Roster 정보 Part 03에서는 사용하지 않는다.
		public int		uniformTID;
		public int		starter;
		public int		emblemTID;

		public Team(FieldType fieldType, bool bMyTeam)
		{
			this.teamTID		= 0;
			this.isMyTeam	= bMyTeam;
			this.fieldType   = fieldType;
			this.roster		= null;
		}

		/// <summary>
		/// isAway and isHome both read fieldType, so at most one of them is true.
		/// </summary>
		public bool isAway
		{
			get
			{
				return ( fieldType == FieldType.Away );
			}
		}
		public bool isHome
		{
			get
			{
				return ( fieldType == FieldType.Home );
			}
		}

		/// <summary>
		/// Builds the roster for the current teamTID, which the constructor leaves at 0, so set
		/// teamTID first.
		/// </summary>
		public bool MakeRoster()
		{
			return RosterFactory.BuildRoster_QuickMatch( ref roster, teamTID );
		}
	};
	public class Record
	{
		public int win;
		public int lose;
		public int draw;

		public System.Collections.Generic.List< RecordData > lstHistory = null;

		public Record() { Reset(); }
		public void Reset()
		{
			win = 0;
			lose = 0;
			draw = 0;

			// The history list is created once and then only cleared, so a reference held
			// elsewhere stays the same list.
			if ( lstHistory == null )
				lstHistory = new System.Collections.Generic.List< RecordData >();

			lstHistory.Clear();
		}
	}
	public class RecordData
	{
		public int awayTeamTID;			// 원정 팀
		public int homeTeamTID;			// 홈 팀
		public int year;
		public int month;
		public int day;
		public int awayScore;
		public int homeScore;
		public int state;				// 0: 승, 1: 무, 2: 패
		public int winPitcherTID;
		public int losePitcherTID;
		public string	name;
		public bool isHome;

		public RecordData()
		{
			awayTeamTID = 0;
			homeTeamTID = 0;
			isHome = false;
			year = 9999;
			month = 9;
			day = 9;
			awayScore = 0;
			homeScore = 0;
			state = 0;
			winPitcherTID = 0;
			losePitcherTID = 0;
			name = string.Empty;
		}
	}

	public class TopPlayerData
	{
		public int		cardTID;
		public float		recordValue;

		public TopPlayerData(int TID, float value)
		{
			cardTID = TID;
			recordValue = value;
		}
	}

	public class FriendVersusInfo
	{
		public int	opponentIndex;
		public byte	isAgree;
		public byte	matchQType;
		public int	playTypeSettingTID;

		public FriendVersusInfo() { }
	}

	public class MainMenuInfo
	{
		/// <summary>
		/// Set only by Initialize, and null before it.
		/// </summary>
		public Statistic statistic { get; private set; }

		public int mMostTeamTID = 0;
		public int mMostCount = 0;

		public int mBestWinTeamTID = 0;
		public float mBestWinRate = 0;

		public int mBestERATeamTID = 0;
		public float mBestERA = 0;

		public int mostTeamTID { get { return mMostTeamTID; } }
		public int mostCount { get { return mMostCount; } }

		public int bestWinTeamTID { get { return mBestWinTeamTID; } }
		public float bestWinRate { get { return mBestWinRate; } }

		public int bestERATeamTID { get { return mBestERATeamTID; } }
		public float bestERA { get { return mBestERA; } }

		public void Initialize()
		{
			// Calculate does nothing until this has created the Statistic with room for 10 teams.
			statistic = new Statistic(10);
		}

		public void Calculate()
		{
			if ( statistic == null )
				return;

			// Each leader is recomputed from the current statistic; a team ID of 0 means no team
			// qualified.
			mMostTeamTID = statistic.GetMostTeam( out mMostCount );
			mBestWinTeamTID = statistic.GetBestWinRateTeam( out mBestWinRate );
			// Best ERA means the lowest positive ERA among the teams.
			mBestERATeamTID = statistic.GetBestRecordTeam( UnitEnum.PlayerRecord.P_ERA, out mBestERA );
		}
	}
}
