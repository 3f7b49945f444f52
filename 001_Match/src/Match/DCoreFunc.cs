/*
 * Static helpers for defensive plays, each working on the runner who is heading into a given base.
 * One finds that runner, one estimates how long the runner needs to reach the base, and one puts
 * the runner into the reach motion used for a throw. The last two both start from
 * GetBaseAheadRunner, so they always act on the same runner.
 */
using UnityEngine;
using UnityEngine.Assertions;

namespace Match
{
    public class DCoreFunc
    {
        //-----------------------------------------------------
        public static RunnerAI GetBaseAheadRunner(GameManager gameMgr, DEFENSE_ACTION_BASE TargetBase, bool bJudge = false)
        {
            RunnerAI result = null;

            if (TargetBase == DEFENSE_ACTION_BASE.Base1)
            {
                E_PLAYER_POSITION position_Run = gameMgr.runnerAIMgr.GetRunnerAheadToBase((BaseType)TargetBase);
                result = gameMgr.runnerAIMgr.GetRunner(position_Run);
                if (result == null)
                {
                    if (gameMgr.defenseCoreMgr.StealOrHoldOrWildPitch)
                    {
                        return null;
                    }

                    RunnerAI pBatter = gameMgr.runnerAIMgr.GetRunner(runnerIndex.Batter);

                    if (pBatter != null && pBatter.isOut == false)
                    {
                        if (pBatter.runState == runDirection.RunTo1B || pBatter.runState == runDirection.OnBatterBox)
                        {
                            result = pBatter;
                        }
                    }
                }
            }
            else if (TargetBase <= DEFENSE_ACTION_BASE.Base3)
            {
                E_PLAYER_POSITION position_Run = gameMgr.runnerAIMgr.GetRunnerAheadToBase((BaseType)TargetBase);
                result = gameMgr.runnerAIMgr.GetRunner(position_Run);
            }
            else if (TargetBase == DEFENSE_ACTION_BASE.BaseH)
            {
                result = gameMgr.runnerAIMgr.GetRunnerByCurrentTargetBase(Match.BaseType.Base_H, bJudge);
            }

            return result;
        }
        //-----------------------------------------------------
        // 베이스 도착까지 남은 시간. 
        // -1 이면 베이스로 진입중인 주자가 없다는 뜻.
        public static float GetRunnerRemainTime(GameManager gameMgr, DEFENSE_ACTION_BASE TargetBase)
        {
            RunnerAI runner = GetBaseAheadRunner(gameMgr, TargetBase);
            if ( runner == null )
                return -1;

            float distance = Vector3.Distance(MatchUtility.GetBasePos(TargetBase), runner.player.model.GetFootStepPos_YZero());
            float d = distance / gameMgr.runnerAIMgr.func.CalcRunnerSpeed(runner, true);

            return d;
        }
        //-----------------------------------------------------
        public static void SetRunnerReachMotion(GameManager gameMgr, DEFENSE_ACTION_BASE TargetBase)
        {
            RunnerAI runner = GetBaseAheadRunner(gameMgr, TargetBase);
            if (runner != null && runner.player != null)
            {
                if (runner.currState != runnerState.reach)
                {
                    Instance.gameMgr.runnerAIMgr.SetEnableRun_Throw(runner.player.playerRole, (BaseType)TargetBase);
                    runner.motion.SetReachMotion_ThrowBase();
                }
            }
        }
    }
}
