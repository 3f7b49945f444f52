/*
 * Season helpers that decide whether batters and pitchers have played enough to qualify, and that
 * settle a match either by full simulation or by drawing a random score. Qualification scales with
 * games played: 3.1 at-bats per game for batters and 3 outs per game for pitchers.
 */
using System;
using UserHabit;
using Match;
using League;
using UnityEngine;

namespace LeagueSeason
{
    static public class Utility
    {
        static public float regulationsBats { get { return 3.1f; } }
        static public float regulationsOuts { get { return 3; } }

        /// <summary>
        /// A record that is neither a batter nor a pitcher record never qualifies.
        /// </summary>
        static public bool IsRegulation(IRecord record, int gameCount)
        {
            if (RecordType.Batter == record.recordType)
            {
                return IsRegulationsBats(record, gameCount);
            }

            return RecordType.Pitcher == record.recordType ? IsRegulationsInning(record, gameCount) : false;
        }

        static public bool IsRegulationsBats(IRecord record, int gameCount)
        {
            BatterRecord br = record as BatterRecord;

            int atBat = br.GetRecord(BatterRecord.Type.Bat);
            // For example, 100 games needs 310 at-bats, so 309 fails; 7 games gives 21.7, so 22
            // at-bats are needed.
            if (gameCount * regulationsBats <= atBat)
            {
                return true;
            }

            return false;
        }

        static public bool IsRegulationsInning(IRecord record, int gameCount)
        {
            PitcherRecord pr = record as PitcherRecord;

            int pitchingOut = pr.GetRecord(PitcherRecord.Type.Outs);
            // Three outs equals one inning per game, so 144 games needs 432 outs.
            if (gameCount * regulationsOuts <= pitchingOut)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Runs a full match simulation on the shared Instance in the order initialize, load, play,
        /// destroy. Destroy always runs; any exception is logged and not rethrown, and the method
        /// then returns false.
        /// </summary>
        static public bool ApplySimulation(DataManager matchMgr)
        {
            try
            {
                Instance.Initialize(matchMgr, null, true);
                Instance.Loading();
                Instance.matchSimulator.Play();
            }
            catch (Exception e)
            {
                Debug.LogError(e.ToString());
                return false;
            }
            finally
            {
                Instance.Destroy();
            }

            return true;
        }

        /// <summary>
        /// Unity's integer Random.Range excludes its upper bound, so the values drawn are: inning
        /// 2–5, inning type 0 or 1, t 3–4, b 0–2 and s 1–3.
        /// </summary>
        static public bool ApplySimulationEx(DataManager matchMgr, bool isRandom)
        {
            if (isRandom == false)
            {
                return ApplySimulation(matchMgr);
            }

            GameScoreboard gsInfo = new GameScoreboard();

            gsInfo.Reset(1, 12);
            gsInfo.SetInning(UnityEngine.Random.Range(2, 6));
            gsInfo.SetInningType((InningType)UnityEngine.Random.Range(0, 2));
            int tScore = UnityEngine.Random.Range(3, 5);
            int bScore = UnityEngine.Random.Range(0, 3);
            int sScore = UnityEngine.Random.Range(1, 4);

            // The top half gets t−b runs and the bottom half gets t+s runs, so the bottom half
            // always scores more; for example, t=4, b=1, s=2 gives 3 runs to 6.
            gsInfo.AddScore(tScore - bScore, InningType.Top);
            gsInfo.ChangeInning();
            gsInfo.AddScore(tScore + sScore, InningType.Bottom);
            gsInfo.SetInning(9);
            // The final inning is set to 9, and the inning type is chosen from which side leads.
            gsInfo.SetInningType(((gsInfo.awayScore < gsInfo.homeScore) ? InningType.Top : InningType.Bottom));

            TeamRecord awayTeamRecord = new TeamRecord(matchMgr.awayTeamTID, matchMgr.awayTeamTID, false);
            TeamRecord homeTeamRecord = new TeamRecord(matchMgr.homeTeamTID, matchMgr.homeTeamTID, false);

            matchMgr.gameResult.gameScore = gsInfo;
            matchMgr.gameResult.awayTeamRecord = awayTeamRecord;
            matchMgr.gameResult.homeTeamRecord = homeTeamRecord;

            TeamInfo awayTeam = matchMgr.teamMgr.awayTeam;
            TeamInfo homeTeam = matchMgr.teamMgr.homeTeam;
            // The win and the loss go to the starting pitchers, depending on which side has a
            // positive delta score. When neither delta is positive, no pitchers are set.
            if (0 < matchMgr.gameResult.awayDeltaScore)
            {
                matchMgr.gameResult.winPitcherTID = awayTeam.startPitcher.cardTID;
                matchMgr.gameResult.losePitcherTID = homeTeam.startPitcher.cardTID;
            }

            if (0 < matchMgr.gameResult.homeDeltaScore)
            {
                matchMgr.gameResult.winPitcherTID = homeTeam.startPitcher.cardTID;
                matchMgr.gameResult.losePitcherTID = awayTeam.startPitcher.cardTID;
            }

            return true;
        }
    }
}
