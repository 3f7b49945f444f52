/*
 * Builds the two all-star squads for a league season and loads them into a match manager. Apply
 * resets the user's squad id, builds squad A and then squad B from a fresh position ranking, and
 * then rebuilds the match manager with A as the away side and B as the home side. Each squad is
 * filled in a fixed order: nine starting batters, five bench batters, one closer, five starters
 * and five relievers. The squad is sorted at the end. When a ranking is flagged as the user's,
 * that squad becomes the user's squad and its id is reported to the schedule manager. Apply only
 * appends squads, so Clear must run before Apply is called again.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Match;
using League;
using Manage;

namespace LeagueSeason
{
    public class AllStarFactory
    {
        public AllStarFactory(ScheduleManager sMgr)
        {
            scheduleMgr = sMgr;
            teams = new List<AllStarTeam>(2);
            userTeamTID = 0;
        }

        public ScheduleManager scheduleMgr { get; private set; }
        public List<AllStarTeam> teams { get; private set; }
        public int userTeamTID { get; private set; }

        /// <summary>
        /// Valid only with exactly two squads and a positive user squad id, so a build where
        /// neither ranking was the user's is rejected even if both squads filled.
        /// </summary>
        public bool isValid { get { return (teams.Count != 2 || 0 >= userTeamTID) ? false : true; } }
		public TeamManager teamMgr { get { return scheduleMgr.teamMgr; } }
        public int aTeamTID { get { return scheduleMgr.scheduleMaker.aAllstarTeamTID; } }
        public int bTeamTID { get { return scheduleMgr.scheduleMaker.bAllstarTeamTID; } }

        public AllStarTeam aTeam { get { return FindTeam(aTeamTID); } }
        public AllStarTeam bTeam { get { return FindTeam(bTeamTID); } }
        public AllStarTeam userTeam { get { return FindTeam(userTeamTID); } }

        public int playerCount
        {
            get
            {
                int count = 0;
                foreach (var team in teams)
                {
                    count += team.players.Count;
                }

                return count;
            }
        }

        /// <summary>
        /// Re-checks that every pick owned by the user is still in the user's roster. Picks from
        /// other teams carry a cardUID of 0 and are skipped. Returns false whenever the factory
        /// itself is invalid.
        /// </summary>
        public bool isValidUserPlayers
        {
            get
            {
                if (isValid == false)
                {
                    return false;
                }

                Team userTeam = teamMgr.FindTeam(userTeamTID);
                Roster userRoster = userTeam.teamRoster;
                foreach (var player in this.userTeam.players)
                {
                    if (0 >= player.cardUID)
                    {
                        continue;
                    }

                    if (userRoster.FindCard(player.cardUID) == null)
                    {
                        return false;
                    }
                }

                return true;
            }
        }

        public bool Apply(DataManager matchMgr)
        {
            // Reset first, so a build that fails part way leaves isValid false.
            userTeamTID = 0;
            if (BuildTeam(true) == false)
            {
                LOG_ERROR("team(a.{0}) build failed", aTeamTID);
                return false;
            }

            if (BuildTeam(false) == false)
            {
                LOG_ERROR("team(b.{0}) build failed", bTeamTID);
                return false;
            }

            // Both builds can succeed and still fail here when neither ranking belonged to the
            // user, or when teams still held squads from an earlier Apply that was not followed by
            // Clear.
            if (isValid == false)
            {
                LOG_ERROR("build failed!");
                return false;
            }

            // The match manager is destroyed and re-initialised only after both squads are known
            // to be good, so a failed squad build leaves the previous match state untouched.
            matchMgr.Destroy();
            matchMgr.Initialize();

            Match.SetInfo setInfo  = matchMgr.setInfo;
            setInfo.gameNo = scheduleMgr.GetMatchPlayNo();

            Roster userRoster = scheduleMgr.userTeam.teamRoster;
            // Only the squad holding the user's players is built as a user match; the other side
            // gets false.
            bool isUserMatch = userTeamTID == aTeamTID;
            bool isBuild = TeamFactory.BuildLeagueAllStarTeam(matchMgr, FieldType.Away, userRoster, aTeam, scheduleMgr.scheduleInfo.level, isUserMatch);
            if (isBuild == false)
            {
                LOG_ERROR("match-team(a.{0}) build failed!", aTeamTID);
                return false;
            }

            isUserMatch = userTeamTID == bTeamTID;
            isBuild = TeamFactory.BuildLeagueAllStarTeam(matchMgr, FieldType.Home, userRoster, bTeam, scheduleMgr.scheduleInfo.level, isUserMatch);
            if (isBuild == false)
            {
                LOG_ERROR("match-team(b.{0}) build failed!", bTeamTID);
                return false;
            }

            return true;
        }

        public void Clear()
        {
            teams.Clear();
            userTeamTID = 0;
        }

        /// <summary>
        /// first selects squad A's id, otherwise B's. A new ranking is computed for each squad. On
        /// success the squad is appended, so calling A before B makes teams[0] squad A and teams[1]
        /// squad B.
        /// </summary>
        bool BuildTeam(bool first)
        {
            PlayerPosRanking ranking = GetPlayerPosRanking(first);
            if (ranking == null)
            {
                return false;
            }

            int teamID = first ? aTeamTID : bTeamTID;
            AllStarTeam team = BuildAllStarTeam(teamID, ranking);
            if (team == null)
            {
                return false;
            }

            teams.Add(team);
            if (ranking.isUser)
            {
                userTeamTID = teamID;
                scheduleMgr.SetUserAllStarTeamID(userTeamTID);
            }

            LOG_INFO(" team({0}) build succeess!", teamID);
            return true;
        }

        /// <summary>
        /// Linear search that returns null when no squad has the id, so aTeam, bTeam and userTeam
        /// are null before Apply succeeds.
        /// </summary>
        AllStarTeam FindTeam(int teamID)
        {
            foreach (var team in teams)
            {
                if (team.teamID == teamID)
                {
                    return team;
                }
            }

            return null;
        }

        void LOG_INFO(string format, params object[] args)
        {
            Debug.LogFormat(string.Format("[SEASON] all-star info : {0}", format), args);
        }

        void LOG_ERROR(string format, params object[] args)
        {
            Debug.LogErrorFormat(string.Format("[SEASON] all-star error : {0}", format), args);
        }

        /// <summary>
        /// Batters are picked first, so a player already taken as a batter is skipped by the
        /// IsExists check when pitchers are picked. Returns null as soon as either stage fails.
        /// </summary>
        AllStarTeam BuildAllStarTeam(int teamID, PlayerPosRanking ranking)
        {
            AllStarTeam team = new AllStarTeam(teamID);

            if (PickBatters(team, ranking) == false)
            {
                LOG_ERROR("team({0}) batters failed!", teamID);
                return null;
            }

            if (PickPitchers(team, ranking) == false)
            {
                LOG_ERROR("team({0}) pitchers failed!", teamID);
                return null;
            }

            team.Sort();

            return team;
        }

        /// <summary>
        /// Lineup numbers are assigned as follows: the closer gets 10, starters get 0–4 and
        /// relievers get 5–9. With 9 starting and 5 bench batters that totals 25, the size
        /// AllStarTeam.isValid requires.
        /// </summary>
        bool PickPitchers(AllStarTeam team, PlayerPosRanking ranking)
        {
            if (PickPitcher(team, ranking.FindPlayerPosInfo(PlayerPosition.CP), PlayerPosition.CP, 10, 1) == false)
            {
                return false;
            }

            if (PickPitcher(team, ranking.FindPlayerPosInfo(PlayerPosition.SP), PlayerPosition.SP, 0, 5) == false)
            {
                return false;
            }

            if (PickPitcher(team, ranking.FindPlayerPosInfo(PlayerPosition.RP), PlayerPosition.RP, 5, 5) == false)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Walks the position list in ranking order. It skips user-team players whose card has left
        /// the roster, players with no table entry, and anyone already in the squad. Each pick
        /// takes the current lineup number and then increments it. Succeeds only when exactly count
        /// players were taken; for example, count 5 with three eligible players leaves count at 2
        /// and fails.
        /// </summary>
        bool PickPitcher(AllStarTeam team, PlayerPosInfo posInfo, PlayerPosition pos, int lineup, int count)
        {
            foreach (var point in posInfo.players)
            {
                if (scheduleMgr.IsUserTeam(point.teamTID) && scheduleMgr.userTeam.teamRoster.FindCard(point.record.uniqueID) == null)
                {
                    continue;
                }

                AllStarMan allstarMan = new AllStarMan(pos, point);
                if (allstarMan.isValid == false)
                {
                    continue;
                }

                if (team.IsExists(allstarMan.playerTID))
                {
                    continue;
                }

                team.Add(new AllStarPlayer(allstarMan.cardUID, allstarMan.cardTID, allstarMan.playerTID, allstarMan.teamTID, allstarMan.pos, lineup++));

                if (--count <= 0)
                {
                    break;
                }
            }

            return (count == 0) ? true : false;
        }

        bool PickBatters(AllStarTeam team, PlayerPosRanking ranking)
        {
            if (PickMajorBatters(team, ranking) == false)
            {
                return false;
            }

            if (PickMinorBatters(team, ranking) == false)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// The nine best batters are split by role. The top three home-run hitters take lineup
        /// slots 3, 2 and 4, in that order, and the other six, ordered by hits, fill slots 0, 1, 5,
        /// 6, 7 and 8. For example, with home-run totals of 30, 25 and 22, the 30-homer batter bats
        /// in slot 3, the 25-homer batter in slot 2 and the 22-homer batter in slot 4.
        /// </summary>
        bool PickMajorBatters(AllStarTeam team, PlayerPosRanking ranking)
        {
            List<AllStarMan> top9 = GetTopBatters(team, ranking);
            // Exactly nine are needed, one for each non-pitcher position scanned, so any position
            // without an eligible batter fails the squad.
            if (top9.Count != 9)
            {
                LOG_ERROR("major-batters failed!");
                return false;
            }

            // The comparers sort in descending order and break ties by ranking point.
            top9.Sort(AllStarMan.CompareByHomerun);

            if (PickMajorBatter(team, top9, 3) == false)
            {
                return false;
            }

            if (PickMajorBatter(team, top9, 2) == false)
            {
                return false;
            }

            if (PickMajorBatter(team, top9, 4) == false)
            {
                return false;
            }

            // Re-sorted after the three sluggers have been removed, so hits only order the
            // remaining six.
            top9.Sort(AllStarMan.CompareByHit);

            if (PickMajorBatter(team, top9, 0) == false)
            {
                return false;
            }
            if (PickMajorBatter(team, top9, 1) == false)
            {
                return false;
            }
            if (PickMajorBatter(team, top9, 5) == false)
            {
                return false;
            }
            if (PickMajorBatter(team, top9, 6) == false)
            {
                return false;
            }
            if (PickMajorBatter(team, top9, 7) == false)
            {
                return false;
            }

            if (PickMajorBatter(team, top9, 8) == false)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Always takes the head of the list, so the caller's sort decides who gets each slot.
        /// Removing the batter keeps the next call from picking the same one.
        /// </summary>
        bool PickMajorBatter(AllStarTeam team, List<AllStarMan> list, int lineup)
        {
            if (list.Count == 0)
            {
                return false;
            }

            AllStarMan man = list[0];
            list.RemoveAt(0);

            team.Add(new AllStarPlayer(man.cardUID, man.cardTID, man.playerTID, man.teamTID, man.pos, lineup));
            return true;
        }

        /// <summary>
        /// Runs after the nine starters are already in the squad, so GetTopBatters now returns each
        /// position's next-best batter. At least six are required, although only five are taken,
        /// for lineups 9 to 13.
        /// </summary>
        bool PickMinorBatters(AllStarTeam team, PlayerPosRanking ranking)
        {
            List<AllStarMan> top9 = GetTopBatters(team, ranking);
            if (top9.Count <= 5)
            {
                LOG_ERROR("minor-batters failed!");
                return false;
            }

            top9.Sort(AllStarMan.CompareByHomerun);

            if (PickMinorBatter(team, top9, 9, PlayerPosition.C, PlayerPosition.C) == false)
            {
                return false;
            }
            if (PickMinorBatter(team, top9, 10, PlayerPosition.FB, PlayerPosition.SS) == false)
            {
                return false;
            }
            if (PickMinorBatter(team, top9, 11, PlayerPosition.FB, PlayerPosition.SS) == false)
            {
                return false;
            }
            if (PickMinorBatter(team, top9, 12, PlayerPosition.LF, PlayerPosition.RF) == false)
            {
                return false;
            }
            if (PickMinorBatter(team, top9, 13, PlayerPosition.LF, PlayerPosition.RF) == false)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Takes the first batter whose position lies in [minPos, maxPos] by enum order and
        /// otherwise falls back to the head of the list. Returning right after Remove means the
        /// foreach never continues over the changed list.
        /// </summary>
        bool PickMinorBatter(AllStarTeam team, List<AllStarMan> list, int lineup, PlayerPosition minPos, PlayerPosition maxPos)
        {
            if (list.Count == 0)
            {
                return false;
            }

            foreach (var man in list)
            {
                if (minPos <= man.pos && man.pos <= maxPos)
                {
                    team.Add(new AllStarPlayer(man.cardUID, man.cardTID, man.playerTID, man.teamTID, PlayerPosition.Max, lineup));
                    list.Remove(man);
                    return true;
                }
            }

            if (list.Count == 0)
            {
                return false;
            }

            AllStarMan man2 = list[0];
            list.RemoveAt(0);

            team.Add(new AllStarPlayer(man2.cardUID, man2.cardTID, man2.playerTID, man2.teamTID, PlayerPosition.Max, lineup));
            return true;
        }

        /// <summary>
        /// For each position from DH up to enum value 10, except P, takes the first ranked player
        /// who is not yet in the squad or the list, skipping user-team players whose card is off
        /// the roster. At most one player is taken per position, so the list length equals the
        /// number of positions that had an eligible player.
        /// </summary>
        List<AllStarMan> GetTopBatters(AllStarTeam team, PlayerPosRanking ranking)
        {
            List<AllStarMan> list = new List<AllStarMan>(9);

            for (PlayerPosition pos = PlayerPosition.DH; (int)pos < 10; ++pos)
            {
                if (pos == PlayerPosition.P)
                {
                    continue;
                }

                PlayerPosInfo posInfo = ranking.FindPlayerPosInfo(pos);
                if (posInfo == null)
                {
                    continue;
                }

                foreach (var point in posInfo.players)
                {
                    if (scheduleMgr.IsUserTeam(point.teamTID) && scheduleMgr.userTeam.teamRoster.FindCard(point.record.uniqueID) == null)
                    {
                        continue;
                    }

                    AllStarMan man = new AllStarMan(pos, point);
                    if (team.IsExists(man.playerTID))
                    {
                        continue;
                    }

                    // AddList returns false for a playerTID already in the list, so the loop moves
                    // on to the next candidate; it stops at the first one accepted.
                    if (AllStarMan.AddList(list, man))
                    {
                        break;
                    }
                }
            }

            return list;
        }

        /// <summary>
        /// The ranking uses the schedule manager's point calculator and is refreshed before it is
        /// returned, so callers get filled position lists.
        /// </summary>
        PlayerPosRanking GetPlayerPosRanking(bool first)
        {
            TeamManager teamMgr = GetAllStarTeam_KBO(first);
            if (teamMgr == null)
            {
                LOG_ERROR("team organize failed!");
                return null;
            }

            PlayerPosRanking ranking = new PlayerPosRanking(scheduleMgr.posPointCalculator, 0);
            ranking.Init(teamMgr);
            ranking.RefreshPlayerPosRanking(true, true);

            return ranking;
        }

        /// <summary>
        /// Copies every season team into a new TeamManager and logs each team's league, division
        /// and id.
        /// </summary>
        TeamManager GetAllStarTeam_KBO(bool first)
        {
            TeamManager teamMgr = new TeamManager();
            foreach (var team in this.teamMgr.teams)
            {
                teamMgr.AddTeam(team);
                LOG_INFO("KBO : L.{0}, D.{1}, TeamID({2})", team.league, team.division, team.teamTID);
            }

            return teamMgr;
        }

        /// <summary>
        /// Pairs a ranked player point with the position it was ranked at and the player-table id
        /// looked up from the record's uniqueID; that id is 0 when the lookup fails.
        /// </summary>
        class AllStarMan
        {
            public PlayerPoint point;
            public int playerTID;
            public PlayerPosition pos = PlayerPosition.Max;

            public AllStarMan(PlayerPosition pos, PlayerPoint point)
            {
                this.pos = pos;
                this.point = point;

                PlayerData player = PlayerTBL.GetData(point.record.uniqueID);
                playerTID = player == null ? 0 : player.playerTID;
            }

            public bool isValid
            {
                get
                {
                    return (0 >= playerTID) ? false : true;
                }
            }

            /// <summary>
            /// Only user-team players carry their card's uniqueID; everyone else gets 0, which
            /// isValidUserPlayers relies on to skip them.
            /// </summary>
            public int cardUID
            {
                get
                {
                    return Singleton<LeagueManager>.Inst.scheduleMgr.IsUserTeam(teamTID) ? point.record.uniqueID : 0;
                }
            }

            public int cardTID
            {
                get { return point.record.cardTID; }
            }

            public int teamTID
            {
                get { return point.teamTID; }
            }

            static public bool AddList(List<AllStarMan> list, AllStarMan man)
            {
                foreach (var item in list)
                {
                    if (item.playerTID == man.playerTID)
                    {
                        return false;
                    }
                }

                list.Add(man);

                return true;
            }

            /// <summary>
            /// A higher point sorts first.
            /// </summary>
            static public int CompareByPoint(AllStarMan left, AllStarMan right)
            {
                if (left.point.point < right.point.point)
                {
                    return 1;
                }

                if (left.point.point > right.point.point)
                {
                    return -1;
                }

                return 0;
            }

            /// <summary>
            /// A record that is not a BatterRecord counts as 0 home runs.
            /// </summary>
            static public int CompareByHomerun(AllStarMan left, AllStarMan right)
            {
                BatterRecord leftRecord = left.point.record as BatterRecord;
                BatterRecord rightRecord = right.point.record as BatterRecord;

                int leftValue = (null == leftRecord) ? 0 : leftRecord.GetRecord(BatterRecord.Type.Homerun);
                int rightValue = (null == rightRecord) ? 0 : rightRecord.GetRecord(BatterRecord.Type.Homerun);

                if (leftValue < rightValue)
                {
                    return 1;
                }

                if (leftValue > rightValue)
                {
                    return -1;
                }

                return CompareByPoint(left, right);
            }

            static public int CompareByHit(AllStarMan left, AllStarMan right)
            {
                BatterRecord leftRecord = left.point.record as BatterRecord;
                BatterRecord rightRecord = right.point.record as BatterRecord;

                int leftValue = (null == leftRecord) ? 0 : leftRecord.HIT;
                int rightValue = (null == rightRecord) ? 0 : rightRecord.HIT;

                if (leftValue < rightValue)
                {
                    return 1;
                }

                if (leftValue > rightValue)
                {
                    return -1;
                }

                return CompareByPoint(left, right);
            }
        };
    }
}
