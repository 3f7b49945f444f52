/*
 * Tracks one scheduled match: its schedule entry, the result and any reward. A result arrives
 * through OnMatchResult and is written back to the schedule entry by ApplyResult only once it is
 * valid. Team line-ups are kept only for the user's own matches.
 */
using Match;
using System;

namespace LeagueSeason
{
    public class MatchPlay
    {
        public MatchPlay(MatchInfo info, bool allstar = false)
        {
            isAllStar = allstar;
            matchInfo = info;
            // matchResult starts as an empty GameResult that OnMatchResult fills in place, so it
            // is never null. matchReward stays null until OnMatchReward is called.
            matchResult = new GameResult();
            awayTeam = null;
            homeTeam = null;
        }

        public bool isAllStar { get; private set; }
        public MatchInfo matchInfo { get; private set; }
        public GameResult matchResult { get; private set; }
		public GameReward matchReward { get; private set; }
        public TeamInfo awayTeam { get; private set; }
        public TeamInfo homeTeam { get; private set; }

        public int gameNo { get { return matchInfo.gameNo; } }
        public int awayTeamTID { get { return matchInfo.awayTeamID; } }
        public int homeTeamTID { get { return matchInfo.homeTeamID; } }
        public int stadiumID { get { return matchInfo.stadiumID; } }
        public int hrDerbyIndex { get { return matchInfo.hrDerbyIndex; } }
        public int allStarIndex { get { return matchInfo.allStarIndex; } }
        public int userMatchNo { get { return matchInfo.userMatchNo; } }
        public bool isUserMatch { get { return matchInfo.isUserMatch; } }

        /// <summary>
        /// Ignored for matches that don't involve the user, so awayTeam and homeTeam stay null for
        /// those matches.
        /// </summary>
        public void OnTeamInfo(TeamInfo awayTeam, TeamInfo homeTeam)
        {
            if (isUserMatch == false)
            {
                return;
            }

            this.awayTeam = awayTeam;
            this.homeTeam = homeTeam;
        }

        public void OnMatchResult(GameResult result)
        {
            result.CopyTo(matchResult);
        }

        public bool IsExitsResult()
        {
            return (null != matchResult && matchResult.isValid)  ? true : false;
        }

        /// <summary>
        /// Writes the scores and then the starting pitchers into the schedule entry. Nothing is
        /// written while the result is not valid.
        /// </summary>
        public bool ApplyResult()
        {
            if (IsExitsResult() == false)
            {
                return false;
            }

            matchInfo.Result(matchResult.awayScore, matchResult.homeScore);
            matchInfo.ResultEx(matchResult.awayStarterTID, matchResult.homeStarterTID);

            return true;
        }

        public void OnMatchReward(GameReward reward)
        {
            matchReward = reward;
        }

        public bool IsExitsReward()
        {
            return (null == matchReward) ? false : true;
        }

        /// <summary>
        /// The user wins when their side's delta score is positive. A draw, a missing result, or a
        /// match without the user's team all give false. The home side is checked first.
        /// </summary>
        public bool IsUserWinGame(int userTeamID)
        {
            if (IsExitsResult() == false)
            {
                return false;
            }

            if (homeTeamTID == userTeamID)
            {
                return (0 >= matchResult.homeDeltaScore) ? false : true;
            }
            else if (awayTeamTID == userTeamID)
            {
                return (0 >= matchResult.awayDeltaScore) ? false : true;
            }

            return false;
        }
    }
}
