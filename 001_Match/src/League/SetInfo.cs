/*
 * League selection of type, level and team TID. UpdateSeasonLevel returns a copy with a new level
 * and leaves the original unchanged.
 */
using UnityEngine;

namespace League
{
    public class SetInfo
    {
		public SetInfo( LeagueType _type, int _level, int _teamTID )
		{
			leagueType		= _type;
			leagueLevel		= _level;
			leagueTeamTID	= _teamTID;
        }

		public LeagueType leagueType
        { get; private set; }

		public int leagueLevel
		{ get; private set; }

		public int leagueTeamTID
		{ get; private set; }

		/// <summary>
		/// True only when the type is not None and both the level and the team TID are positive.
		/// </summary>
		public bool isCreateLeague
		{
			get { return 
					!( LeagueType.None == leagueType || 
						0 >= leagueLevel || 
						0 >= leagueTeamTID ); 
			}
		}

		public void Clear()
		{
			// Clear sets Normal rather than None, but isCreateLeague is still false afterwards
			// because the level is 0.
			leagueType = LeagueType.Normal;
			leagueLevel = 0;
			leagueTeamTID = 0;
		}

		public void SetLeagueType( LeagueType _type )
		{
			leagueType = _type;
		}

		public void SetLeagueLevel( int _level )
		{
			leagueLevel = _level;
		}

		public void SetLeagueTeam( int _teamTID )
		{
			leagueTeamTID = _teamTID;
		}

		public static SetInfo UpdateSeasonLevel( SetInfo current, int level )
		{
			return new SetInfo( current.leagueType, level, current.leagueTeamTID );
		}
    }
}
