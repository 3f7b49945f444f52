/*
 * Carries the series type and league level reported when a league ends.
 */
using static LeagueSeason;
using static User.Account;


namespace Net
{
    public class LeagueEndData
    {
        public SeriesType seriesType;
        public int leagueLevel; 
    }
}
