/*
 * Stores a season's fixture list and the outcome of each fixture. MatchInfo holds one game's
 * round, its slot within the round, team IDs, scores and user-game flags, and derives the gameNo
 * that MatchPlaying uses to find games. MatchSchedule keeps all games in one list and tracks the
 * highest round added. It answers per-round queries by linear scans in list order, and
 * AdjustMatchNo numbers the user's games once the list is filled.
 */
using System;
using System.Collections.Generic;

namespace LeagueSeason
{
    public class MatchInfo
    {
        public int roundNumber { get; private set; }
        public int roundMatch { get; private set; }
        public int awayTeamID { get; private set; }
        public int homeTeamID { get; private set; }
        public int stadiumID { get; private set; }

        /// <summary>
        /// Round 12, match 3 gives 1203; numbers stay distinct within a round while roundMatch is
        /// below 100.
        /// </summary>
        public int gameNo { get { return roundNumber * 100 + roundMatch; } }

        public int awayTeamScore { get; private set; }
        public int homeTeamScore { get; private set; }
        public int awayPitcherUID { get; private set; }
        public int homePitcherUID { get; private set; }

        public int hrDerbyIndex { get; private set; }
        public int allStarIndex { get; private set; }

        /// <summary>
        /// 1-based position of this game among the user's games, set by
        /// MatchSchedule.AdjustMatchNo; 0 for other games.
        /// </summary>
        public int userMatchNo { get; private set; }
        public bool isUserMatch { get; private set; }
        public bool isMatchEnd { get; private set; }
        public bool isMatchBreak { get; private set; }

        public MatchInfo(int round, int match, int awayID, int homeID, bool userMatch, int hrDerby, int allStar, int stadiumID = 0)
        {
            Reset(round, match, awayID, homeID, userMatch, hrDerby, allStar, stadiumID);
        }

        public void Reset(int round, int match, int awayID, int homeID, bool userMatch, int hrDerby, int allStar, int stadium = 0)
        {
            roundNumber = round;
            roundMatch = match;
            awayTeamID = awayID;
            homeTeamID = homeID;
            stadiumID = stadium;

            awayTeamScore = 0;
            homeTeamScore = 0;

            isUserMatch = userMatch;
            isMatchEnd = false;
            isMatchBreak = false;
            hrDerbyIndex = hrDerby;
            allStarIndex = allStar;
            userMatchNo = 0;
        }

        public void ResetMatchNo(int matchNo)
        {
            userMatchNo = matchNo;
        }

        /// <summary>
        /// Replacing a team also overwrites isUserMatch, so the caller must pass the flag that fits
        /// the new pairing.
        /// </summary>
        public void ResetAwayTeamID(int awayID, bool userMatch)
        {
            awayTeamID = awayID;
            isUserMatch = userMatch;
        }

        public void ResetHomeTeamID(int homeID, bool userMatch)
        {
            homeTeamID = homeID;
            isUserMatch = userMatch;
        }

        /// <summary>
        /// Recording the scores marks the game ended.
        /// </summary>
        public void Result(int awayScore, int homeScore)
        {
            awayTeamScore = awayScore;
            homeTeamScore = homeScore;
            isMatchEnd = true;
        }

        public void ResultEx(int awayPUID, int homePUID)
        {
            awayPitcherUID = awayPUID;
            homePitcherUID = homePUID;
        }

        /// <summary>
        /// Scores stay at their last values (0 after Reset) and isMatchEnd is set, so IsValid
        /// treats a broken-off game as finished.
        /// </summary>
        public void Break()
        {
            isMatchEnd = true;
            isMatchBreak = true;
        }

        /// <summary>
        /// Returns -1 when the team plays on neither side, which cannot be confused with a real
        /// score of 0.
        /// </summary>
        public int GetTeamScoreByTeamTID(int teamTID)
        {
            if (awayTeamID == teamTID)
                return awayTeamScore;
            else if (homeTeamID == teamTID)
                return homeTeamScore;
            return -1;
        }

        /// <summary>
        /// Orders by round, then by slot within the round: (3,2) sorts after (3,1) and before
        /// (4,1).
        /// </summary>
        public static int Compare(MatchInfo left, MatchInfo right)
        {
            if (left.roundNumber > right.roundNumber)
                return 1;
            else if (left.roundNumber < right.roundNumber)
                return -1;
            else if (left.roundMatch > right.roundMatch)
                return 1;
            else if (left.roundMatch < right.roundMatch)
                return -1;
            else
                return 0;
        }
    }

    public class MatchSchedule
    {
        public List<MatchInfo> matchInfos { get; private set; }
        public int matchCount { get { return matchInfos.Count; } }
        /// <summary>
        /// Raised by Add to the highest round seen; Reset and Clear do not lower it.
        /// </summary>
        public int maxRoundNo { get; private set; }

        public MatchSchedule(int totalMatchCount = 0)
        {
            Reset(totalMatchCount);
        }

        public void Reset(int totalMatchCount)
        {
            this.matchInfos = new List<MatchInfo>(totalMatchCount);
        }

        /// <summary>
        /// Leaves the list null, so Reset must run before Add, At, Sort or matchCount are used
        /// again.
        /// </summary>
        public void Clear()
        {
            if (matchInfos != null)
            {
                matchInfos.Clear();
                matchInfos = null;
            }
        }

        /// <summary>
        /// Only changes capacity; List&lt;T&gt; throws if it is set below the current count.
        /// </summary>
        public void Set(int totalMatchCount)
        {
            matchInfos.Capacity = totalMatchCount;
        }

        public void Add(MatchInfo matchInfo)
        {
            if (maxRoundNo < matchInfo.roundNumber)
                maxRoundNo = matchInfo.roundNumber;
            matchInfos.Add(matchInfo);
        }

        public void Sort()
        {
            matchInfos.Sort(MatchInfo.Compare);
        }

        /// <summary>
        /// Out-of-range indexes return null instead of throwing.
        /// </summary>
        public MatchInfo At(int index)
        {
            if ((0 <= index) && (index < matchInfos.Count))
                return matchInfos[index];
            return null;
        }

        public MatchInfo Find(int round, int awayID, int homeID)
        {
            foreach (MatchInfo matchInfo in matchInfos)
            {
                if ( (matchInfo.roundNumber == round) && (matchInfo.awayTeamID == awayID) && (matchInfo.homeTeamID == homeID) )
                {
                    return matchInfo;
                }
            }
            return null;
        }

        /// <summary>
        /// With isResult true, every game must be ended. Otherwise only rounds before round are
        /// checked, so for round 5 all games of rounds 1–4 must be finished. Broken-off games count
        /// as ended.
        /// </summary>
        public bool IsValid(int round, bool isResult = false)
        {
            foreach (MatchInfo matchInfo in matchInfos)
            {
                if ( (isResult || (matchInfo.roundNumber < round)) && (!matchInfo.isMatchEnd) )
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Numbers user games 1, 2, 3… in the current list order and sets every other game to 0, so
        /// calling it after Sort makes the numbers follow the calendar. Returns whether any user
        /// game exists.
        /// </summary>
        public bool AdjustMatchNo()
        {
            int matchNo = 0;
            foreach (MatchInfo matchInfo in matchInfos)
            {
                matchInfo.ResetMatchNo(matchInfo.isUserMatch ? ++matchNo : 0);
            }
            return (0 < matchNo) ? true : false;
        }

        /// <summary>
        /// Appends to the caller's list without clearing it, so the return value also counts
        /// entries that were already there.
        /// </summary>
        public bool GatherRoundMatches(int round, ref List<MatchInfo> roundMatches)
        {
            foreach (MatchInfo matchInfo in matchInfos)
            {
                if (matchInfo.roundNumber == round)
                    roundMatches.Add(matchInfo);
            }
            return (0 < roundMatches.Count) ? true : false;
        }

        /// <summary>
        /// Returns the first user game of the round in list order.
        /// </summary>
        public bool GetRoundUserMatch(int round, out MatchInfo match)
        {
            foreach (MatchInfo matchInfo in matchInfos)
            {
                if ( (matchInfo.isUserMatch) && (matchInfo.roundNumber == round) )
                {
                    match = matchInfo;
                    return true;
                }
            }
            match = null;
            return false;
        }

        /// <summary>
        /// Matches the team on either side and returns the first hit.
        /// </summary>
        public bool GetRoundMatch(int round, int teamTID, out MatchInfo match)
        {
            foreach (MatchInfo matchInfo in matchInfos)
            {
                if ( (matchInfo.roundNumber == round) && ((matchInfo.awayTeamID == teamTID) || (matchInfo.homeTeamID == teamTID)) )
                {
                    match = matchInfo;
                    return true;
                }
            }
            match = null;
            return false;
        }
    }
}
