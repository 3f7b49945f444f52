/*
 * Keeps per-team quick match statistics in a list and picks leaders from it. Entries can be found
 * by list position (GetAt and the indexer), by their own index field (Get) or by teamTID (Find).
 * The leader methods scan every entry once and return the winning teamTID, or 0 when no entry
 * qualifies. They hand back the winning value through an out parameter.
 */
using System.Collections.Generic;

namespace QuickMatch
{
	/// <summary>
	/// 팀별 데이터를 담고 있는 통계 클래스...
	/// </summary>
	/// <remarks>
	/// List형식이지만 Index검색기능을 사용할 수 있음.
	/// </remarks>
	public class Statistic
	{
		private System.Collections.Generic.List< Data > statistics;

		public Statistic( int capacity = 0 )
		{
			statistics = new System.Collections.Generic.List< Data >( capacity );
		}

		public int Count 
		{
			get 
			{ 
				return ( statistics == null ? 0 : statistics.Count ); 
			}
		}
		public Data this[ int index ]
		{
			get
			{
				return GetAt( index );
			}
		}

		public void Add( Data data )
		{
			statistics.Add( data );
		}
		public Data Get( int index )
		{
			// Matches the Data.index field, not the list position.
			foreach ( Data data in statistics )
			{
				if ( data.index == index )
					return data;
			}

			return null;
		}
		public Data GetAt( int index )
		{
			// Positions at or past Count give null instead of throwing.
			return ( index >= statistics.Count
				? null
				: statistics[ index ] );
		}
		public Data Find( int teamTID )
		{
			foreach ( Data data in statistics )
			{
				if ( data.teamTID == teamTID )
					return data;
			}

			return null;
		}
		public Data Remove( int teamTID )
		{
			Data removeData = null;

			for ( int idx = 0; idx < statistics.Count; ++idx )
			{
				if ( statistics[ idx ].teamTID == teamTID )
				{
					removeData = statistics[ idx ];
					statistics.RemoveAt( idx );
				}
			}

			return removeData;
		}
		public Data RemoveAt( int index )
		{
			Data removeData = GetAt( index );
			statistics.RemoveAt( index );

			return removeData;
		}
		public void Clear()
		{
			statistics.Clear();
		}

		public int GetMostTeam()
		{
			int mostCount = 0;

			return GetMostTeam( out mostCount );
		}

		public int GetMostTeam( out int mostCount )
		{
			int teamTID = 0;
			mostCount = 0;

			foreach ( Data stat in statistics )
			{
				// Teams with no games are skipped, and ties keep the earlier entry because only a
				// strictly greater count replaces the leader.
				if ( stat.gameCount <= 0 )
					continue;

				if ( mostCount < stat.gameCount )
				{
					mostCount = stat.gameCount;
					teamTID = stat.teamTID;
				}
			}

			return teamTID;
		}

		public int GetBestWinRateTeam()
		{
			float winRate = 0;

			return GetBestWinRateTeam( out winRate );
		}

		public int GetBestWinRateTeam( out float winRate )
		{
			int teamTID = 0;
			winRate = 0;

			foreach ( Data stat in statistics )
			{
				// Only a strictly greater rate replaces the leader, so ties keep the first team
				// and a team with a win rate of 0 never leads.
				if ( stat.winRate <= 0 )
					continue;

				if ( winRate < stat.winRate )
				{
					winRate = stat.winRate;
					teamTID = stat.teamTID;
				}
			}

			return teamTID;
		}
		public int GetBestRecordTeam( UnitEnum.PlayerRecord recType )
		{
			float rec = 0;

			return GetBestRecordTeam( recType, out rec );
		}

		public int GetBestRecordTeam( UnitEnum.PlayerRecord recType, out float rec )
		{
			int teamTID = 0;
			rec = 0;

			foreach ( Data stat in statistics )
			{
				bool	isBatterRec = Manage.Record.Utility.IsBatterRecord( recType );
				float	value		= Manage.Record.Utility.GetRecordValue( recType, ( isBatterRec
																															? ( IRecord ) stat.batterRec
																															: stat.pitcherRec ) );
				
				// ERA is the one record where lower is better. The first positive value is taken
				// while rec is still 0, and after that only smaller positive values replace it;
				// e.g. 3.2, 2.5, 0 leaves 2.5.
				if ( recType == UnitEnum.PlayerRecord.P_ERA )
				{
					if ( 0 < value )
					{
						if ( rec <= 0 || value < rec )
						{
							rec = value;
							teamTID = stat.teamTID;
						}
					}
				}
				else
				{
					// Other records keep the largest positive value.
					if ( 0 < value && rec < value )
					{
						rec = value;
						teamTID = stat.teamTID;
					}
				}		
			}

			return teamTID;
		}

		public class Data
		{
			public int		index;
			public int		teamTID;
			public int		gameCount		{ get { return ( win + lose + draw ); } }
			public int		win;
			public int		draw;
			public int		lose;
			/// <summary>
			/// Percent of games won; 0 with no wins, so an empty record never divides by zero. E.g.
			/// 3 wins, 1 loss and 0 draws give 75.
			/// </summary>
			public float		winRate		{ get { return ( win <= 0 ? 0 : ( float ) win / ( float ) gameCount ) * 100.0f; } }
			public PitcherRecord	pitcherRec;
			public BatterRecord	batterRec;

			public Data()
			{
				pitcherRec = new PitcherRecord();
				batterRec = new BatterRecord();
			}
		}
	}
}
