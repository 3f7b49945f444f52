/*
 * Holds the club main screen summary: the user's action and highlight ranks and overall rating,
 * and the name and emblem of the top three rankers in each category. It also carries the series
 * and level reported when a club season ends.
 */
namespace Net
{
    public class MyClubMainInfo
    {
        public class Ranker
        {
            public string accountName;
            public int emblemTID;
        }

        public int              myActionRank;       // 나의 액션 랭킹(다음 갱신날짜까지 유지, 처음은 갱신 7:00)
        public int              myHighlightRank;    // 나의 하이라이트 랭킹(다음 갱신날짜까지 유지, 처음은 갱신 7:00)
        public int              myOverall;          // 나의 종합 평가

        /// <summary>
        /// All six rankers are created at construction, so they are never null, though their names
        /// start out null.
        /// </summary>
        public Ranker           action1stRanker     = new Ranker();     // 1위 Action 랭커    
        public Ranker           action2ndRanker     = new Ranker();     // 2위 Action 랭커
        public Ranker           action3rdRanker     = new Ranker();     // 3위 Action 랭커
        public Ranker           highlight1stRanker  = new Ranker();     // 1위 Highlihgt 랭커
        public Ranker           highlight2ndRanker  = new Ranker();     // 2위 Highlihgt 랭커
        public Ranker           highlight3rdRanker  = new Ranker();     // 3위 Highlihgt 랭커
    }


    public class MyClubSeasonEndData
    {
        public LeagueSeason.SeriesType  seriesType;
        public int                      leagueLevel;
    }

}
