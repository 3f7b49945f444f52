/*
 * Carries the series type and league level reported when a league ends.
 */
using LeagueSeason;


namespace Net
{
    public class LeagueEndData
    {
        public SeriesType seriesType;
        public int leagueLevel; 
    }
}
