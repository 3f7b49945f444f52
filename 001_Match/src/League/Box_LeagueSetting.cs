/*
 * Declares a league player status enum and, under LeagueSeason, match states, next-round targets
 * and a scheduler contract for pennant-race and post-season schedules.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using ClientCommon;
using LitJson;
using UDT;
using static Base.SQLManager;

namespace League
{
    public enum PlayerStatus
    {
        League_1,
        League_2,
        League_3,
    }
}

namespace LeagueSeason
{
    public enum MatchState
    {
        Waiting,
        Playing,
        Finish,
        Result,
        Simul,
    }

    public enum NextRound
    {
        None,
        GoToMain,
        GoToFinish,
        GoToSimulation,
        GoToPostSeason,
    }

    /// <summary>
    /// Each Apply and Refresh method reports its outcome as a bool. ApplyPRSchedule also writes
    /// bHomerunDerby through ref, so callers must pass a definitely assigned variable. The two
    /// read-only properties expose the team ids of the a and b all-star teams.
    /// </summary>
    public interface IScheduler
    {
        int aAllstarTeamTID { get; }
        int bAllstarTeamTID { get; }
        bool ApplyPRSchedule(ScheduleManager sMgr, MatchSchedule schedule, ref bool bHomerunDerby);
        bool ApplyPSSeries(ScheduleManager sMgr, List<PostSeasonSchedule> schedules);
        bool ApplyPSSchedules(ScheduleManager sMgr, PostSeasonSchedule psSchedule, MatchSchedule schedule);
        bool RefreshPSSchedules(PostSeasonSchedule psSchedule, MatchSchedule matchSchedule, int drawCount);
    }
}
