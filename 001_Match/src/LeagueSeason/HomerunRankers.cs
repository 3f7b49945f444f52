/*
 * Picks home-run derby entrants from the season home-run rankings. Apply splits maxCount slots
 * evenly across leagues and takes each league's top home-run hitters. In the user's league it
 * first reserves a slot for the user's best home-run hitter. The merged list is then sorted by
 * home runs and counts as complete only when it holds exactly maxCount entries.
 */
using Match;
using League;
using System.Collections.Generic;

namespace LeagueSeason
{
    public class HomerunRankers
    {
        public HomerunRankers(int maxCount = 8)
        {
            this.maxCount = maxCount;
            rankers = new List<BatterRecord>(maxCount);

        }

        public List<BatterRecord> rankers { get; private set; }
        public int maxCount { get; private set; }
        public bool isValid { get { return (maxCount == rankers.Count) ? true : false; } }

        public bool Apply(PlayerRecRankingEx rankingEx, int userTeamID, int userTeamLeague)
        {
            bool isMyRanker = false;

            // For example, 8 slots with two leagues gives 4 per league and one league gives all 8.
            // Three leagues gives 2 each, six in total, so Apply returns false.
            int perLeaguePickCount = (1 >= rankingEx.leagueCount) ? (maxCount) : (maxCount / rankingEx.leagueCount);
            rankers.Clear();
            for (int i = 0; i < rankingEx.leagueCount; ++i)
            {
                PlayerRecRanking ranking = rankingEx[i];
                if (null != ranking)
                {
                    if(ranking.league == userTeamLeague)
                    {
                        OnPickRanker(ranking, perLeaguePickCount, userTeamID, ref isMyRanker);
                    }
                    else
                    {
                        OnPickRanker(ranking, perLeaguePickCount, userTeamID);
                    }
                }
            }

            if (1 < rankers.Count)
            {
                rankers.Sort(BatterRecord.CompareByHomerun);
            }

            // Returns false when fewer than maxCount were found; otherwise returns whether a
            // user-team batter made the list.
            return (maxCount > rankers.Count) ? false : isMyRanker;
        }

        /// <summary>
        /// Used for leagues other than the user's. The user's team is excluded, and picking stops
        /// after pickCount new entries.
        /// </summary>
        void OnPickRanker(PlayerRecRanking ranking, int pickCount, int userTeamTID)
        {
            ranking.RefreshPlayerRecRanking(userTeamTID, false);
            List<BatterRecord> list = ranking.GetBatterRecordRanking(UnitEnum.PlayerRecord.B_Homerun, false, true);

            foreach (var item in list)
            {
                if (item.teamTID == userTeamTID)
                {
                    continue;
                }

                if (AddRanker(item))
                {
                    if (0 >= --pickCount)
                    {
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// The first loop takes only the user team's highest-ranked batter not already listed and
        /// spends one slot on it. The second loop fills the remaining slots from other teams.
        /// </summary>
        void OnPickRanker(PlayerRecRanking ranking, int pickCount, int userTeamTID, ref bool isMyRanker)
        {
            ranking.RefreshPlayerRecRanking(userTeamTID, false);
            List<BatterRecord> list = ranking.GetBatterRecordRanking(UnitEnum.PlayerRecord.B_Homerun, false, true);
            foreach (var item in list)
            {
                if (item.teamTID != userTeamTID)
                {
                    continue;
                }

                if (AddRanker(item))
                {
                    isMyRanker = true;
                    --pickCount;
                    break;
                }
            }

            foreach (var item in list)
            {
                if (item.teamTID == userTeamTID)
                {
                    continue;
                }

                if (AddRanker(item))
                {
                    if (0 >= --pickCount)
                    {
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// An index outside the list yields false and a null record.
        /// </summary>
        public bool GetAIRanker(int index, ref BatterRecord record)
        {
            if (0 <= index && index < rankers.Count)
            {
                record = rankers[index];
                return true;
            }

            record = null;
            return false;
        }

        /// <summary>
        /// Finds the first entrant from teamTID; when none is found, the index is set to -1 and the
        /// record to null.
        /// </summary>
        public bool GetMyRanker(int teamTID, ref int index, ref BatterRecord record)
        {
            for (int i = 0; i < rankers.Count; ++i)
            {
                if (teamTID == rankers[i].teamTID)
                {
                    index = i;
                    record = rankers[i];
                    return true;
                }
            }

            index = -1;
            record = null;
            return false;
        }

        bool AddRanker(BatterRecord rec)
        {
            if (IsExistsPlayer(rec))
            {
                return false;
            }

            rankers.Add(rec);

            return true;
        }

        /// <summary>
        /// An entry counts as a duplicate only when team, uniqueID and cardTID all match.
        /// </summary>
        bool IsExistsPlayer(BatterRecord rec)
        {
            for (int i = 0; i < rankers.Count; ++i)
            {
                if (rankers[i].teamTID == rec.teamTID)
                {
                    if (rankers[i].uniqueID == rec.uniqueID)
                    {
                        if (rankers[i].cardTID == rec.cardTID)
                        {
                            return true;
                        }
                    }
                }
            }

            return false;
        }
    }
}
