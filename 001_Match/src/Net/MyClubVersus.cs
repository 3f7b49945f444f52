/*
 * Holds versus results for club mode: a per-game batting or pitching record for one player, and
 * the season-end reward summary with rank points, category ranks and reward items. Both
 * constructors create their records and reward list, so a new object needs no null checks on them.
 */
using Manage.Data;
using Net;
using System.Collections.Generic;

// -----------------------------------------------------------------------
// MyClub에서 경기 수행 시 쓰이는 경기관련 클래스 모음입니다.

namespace Net
{
	public class DetailMyClubRecord
    {
        public MyClub.VersusType    gameType;

        public PitcherRecord        pitRec;
        public BatterRecord         batRec;
        public bool                 isPitcher;
        public bool                 isVaild;

        /// <summary>
        /// Starts with empty pitcher and batter records and isVaild set to false, so an unfilled
        /// record can be told apart. isPitcher keeps its default of false.
        /// </summary>
        public DetailMyClubRecord()
        {
            pitRec      = new PitcherRecord(0,0,0);
            batRec      = new BatterRecord(0, 0, 0);
            isVaild     = false;
        }
    }

    public class MyClubVersusSeasonReward
    {
        public MyClub.VersusType    type;
        public int                  seasonIdx;
        public int                  newRankPoint;
        public int                  newRank;
        public int                  gradePoint;
        public int                  rank;
        public int                  strikeOutCount;
        public int                  strikeOutRank;
        public int                  homerunCount;
        public int                  homerunRank;
        public int                  succesiveCount;
        public int                  succesiveRank;
        public List<ItemUnit>       lstReward;

        public MyClubVersusSeasonReward()
        {
            // The type stays at VersusType.Max until a real type is assigned, and every count and
            // rank starts at zero with an empty reward list.
            type            = MyClub.VersusType.Max;
            seasonIdx       = 0;
            newRankPoint    = 0;
            newRank         = 0;
            gradePoint      = 0;
            rank            = 0;
            strikeOutCount  = 0;
            strikeOutRank   = 0;
            homerunCount    = 0;
            homerunRank     = 0;
            succesiveCount  = 0;
            succesiveRank   = 0;
            lstReward       = new List<ItemUnit>();
        }
    }
}
