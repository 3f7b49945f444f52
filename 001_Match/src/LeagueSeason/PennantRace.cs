/*
 * Runs the regular season for a schedule manager. Initialize builds the schedule through the
 * manager's schedule maker and creates a MatchPlaying sized for one round. Each round then runs
 * ApplyNextRound, repeated ApplyMatchStart and ApplyMatchResult until every game has a result, and
 * finally ApplyRoundResult to update standings and rankings. Round numbers come from the manager,
 * and failures are logged with a common prefix before false is returned.
 */
using System.Collections.Generic;
using UnityEngine;

namespace LeagueSeason
{
    public class PennantRace
    {
        public bool isValid { get; private set; }
        /// <summary>
        /// Set from the flag the schedule maker reports while building the schedule.
        /// </summary>
        public bool bHomerunDerby { get; private set; }

        public MatchSchedule matchSchedule { get; private set; }
        public MatchPlaying matchPlaying { get; private set; }

        /// <summary>
        /// Reads matchPlaying, so it throws if used before Initialize or after Destroy.
        /// </summary>
        public int roundNumber { get { return matchPlaying.roundNumber; } }
        public int maxRoundNumber { get { return (matchSchedule != null) ? matchSchedule.maxRoundNo : 0; } }

        public PennantRace()
        {
        }

        public bool Initialize(ScheduleManager sMgr)
        {
            isValid = false;
            if (!InitSeasonSchedule(sMgr))
            {
                LogError("pennant-race schedule initialize failed!");
                return false;
            }
            isValid = true;
            return true;
        }
        
        public void Clear()
        {
            if (matchSchedule != null)
                matchSchedule.Clear();
            if (matchPlaying != null)
                matchPlaying.Clear();
            isValid = false;
        }

        public void Destroy()
        {
            Clear();
            matchSchedule = null;
            matchPlaying = null;
        }

        private bool InitSeasonSchedule(ScheduleManager sMgr)
        {
            if (sMgr.scheduleMaker == null)
                return false;
            bool isHomerunDerby = false;
            matchSchedule = new MatchSchedule(0);
            if (!sMgr.scheduleMaker.ApplyPRSchedule(sMgr, matchSchedule, ref isHomerunDerby))
                return false;
            if (matchSchedule == null)
                return false;
            // One game needs two teams, so the round capacity is half the team count: 10 teams
            // give 5, and 11 also give 5 because the shift rounds down.
            int maxRoundMatch = sMgr.maxTeamCount >> 1;
            // User games are numbered in the order the schedule maker added them; the list is not
            // sorted here.
            matchSchedule.AdjustMatchNo();
            matchPlaying = new MatchPlaying(maxRoundMatch);
            bHomerunDerby = isHomerunDerby;
            // A schedule with no games fails initialization.
            return (0 < matchSchedule.matchCount) ? true : false;
        }

        //////////////////////////////////////////////////////////////////////////
        /// Process : Season
        public bool ApplyNextRound(ScheduleManager sMgr)
        {
            List<MatchInfo> roundMatches = new List<MatchInfo>();
            // A failed gather is only logged; ApplyNextRoundEx then finds no games for the round,
            // and the call returns false.
            if (!matchSchedule.GatherRoundMatches(sMgr.roundNumber, ref roundMatches))
            {
                LogError("pennant-race no.{0} next-round failed!", sMgr.roundNumber);
            }
            if (!matchPlaying.ApplyNextRoundEx(sMgr.roundNumber, roundMatches, sMgr.scheduleInfo.allStarIndex))
            {
                LogError("pennant-race no.{0} next-round failed!", sMgr.roundNumber);
                return false;
            }
            return true;
        }

        public bool ApplyRoundResult(ScheduleManager sMgr)
        {
            if (!matchPlaying.IsRoundEnd())
            {
                LogError("pennant-race no.{0} end-round failed!", roundNumber);
                return false;
            }
            // Passing true applies the full pennant-race update of rank points, records and
            // totals.
            matchPlaying.ApplyRoundResult(sMgr.teamMgr, true);
            matchPlaying.ApplyRoundRanking(sMgr.teamRanking);
            return true;
        }

        public bool ApplyMatchStart(ScheduleManager sMgr)
        {
            // When every game of the round already has a result there is nothing to start, and
            // this is logged as normal, not as an error.
            if (matchPlaying.IsRoundEnd())
            {
                Log("pennant-race no.{0} matches end!", roundNumber);
                return false;
            }
            if (!matchPlaying.ApplyMatchStart(sMgr.matchDataMgr, sMgr.scheduleInfo, sMgr.teamMgr))
            {
                LogError("pennant-race no.{0} match start failed!", roundNumber);
                return false;
            }
            return true;
        }

        public bool ApplyMatchResult(ScheduleManager sMgr)
        {
            // Pennant-race games always pick an MVP.
            if (!matchPlaying.ApplyMatchResult(sMgr.matchDataMgr, true, sMgr.posPointCalculator))
            {
                LogError("pennant-race no.{0} match result failed!", roundNumber);
                return false;
            }
            return true;
        }

        public int GetMatchPlayNo(int userTeamID)
        {
            MatchPlay matchPlay = matchPlaying.FindMatchPlayByTeamID(userTeamID);
            // 0 means the team has no game in the current round.
            return (matchPlay != null) ? matchPlay.gameNo : 0;
        }

        private void Log(string logMsg, params object[] args)
        {
            Debug.LogFormat("[LeagueSeason::PennantRace] {0}", string.Format(logMsg, args));
        }

        private void LogWarning(string logMsg, params object[] args)
        {
            Debug.LogWarningFormat("[LeagueSeason::PennantRace] {0}", string.Format(logMsg, args));
        }

        private void LogError(string logMsg, params object[] args)
        {
            Debug.LogErrorFormat("[LeagueSeason::PennantRace] {0}", string.Format(logMsg, args));
        }
    }
}
