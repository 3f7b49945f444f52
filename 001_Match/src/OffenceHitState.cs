/*
 * Decides how the batting side's runners react once a batted ball's catch type is known.
 * OnHitRunnerState first filters out non-hits and fouls: runners return, or the dead-ball handling
 * of OffenceGameState runs. It then clears every runner's steal delay, dispatches on the catch
 * type to a fly, ground or clean-hit handler, and finally resets the shared steal info. The
 * handlers branch on the manager's out count. With two outs, runners are sent to the next bases at
 * once; otherwise flies hold runners and may set up tag-ups, and grounders let each runner's AI
 * decide.
 */
using Match;
using UnityEngine;

// ヒット関連のステート状態を更新
public class OffenceHitState
{
    public OffenceHitState(GameManager gm)
    {
        gameMgr = gm;
    }

    private GameManager gameMgr { get; set; }

    private OffenceManager runnerAIMgr { get { return gameMgr.runnerAIMgr; } }

    /// <summary>
    /// ヒット時のランナー挙動を変更
    /// </summary>
    /// <param name="defType"></param>
    public void OnHitRunnerState (bool bFoul, HITBALL_CATCH_TYPE defType)
    {
        // Steal info is reset only when this gate passes; for non-hits and fouls the method
        // returns before that.
        if(CheckState_Not_HitState(bFoul, defType) == false) return;

        // ヒット演出ステート
        CheckState_Common();

        // Catch types not listed here change no runner state.
        switch (defType)
        {
            case HITBALL_CATCH_TYPE.EasyInfieldFly:
            case HITBALL_CATCH_TYPE.HardInfieldFly:
            case HITBALL_CATCH_TYPE.InfieldLineDrive:
            case HITBALL_CATCH_TYPE.EasyOutfieldFly_Short:
            case HITBALL_CATCH_TYPE.EasyOutfieldFly_Long:
            case HITBALL_CATCH_TYPE.HardOutfieldFly:
                {
                    // フライのヒット演出ステート
                    HitState_FlyBall(defType);
                }
                break;

            case HITBALL_CATCH_TYPE.EasyInfieldGround:
            case HITBALL_CATCH_TYPE.HardInfieldGround:
            case HITBALL_CATCH_TYPE.WildPitch:
                {
                    // ゴロヒットのヒット演出ステート
                    HitState_GroundBall(defType);
                }
                break;

            case HITBALL_CATCH_TYPE.InfieldGroundHit:
            case HITBALL_CATCH_TYPE.OutfieldHit_Short:
            case HITBALL_CATCH_TYPE.OutfieldHit_Long:
                {
                    // ヒットのヒット演出ステート
                    HitState_Hit(defType);
                }
                break;

            case HITBALL_CATCH_TYPE.HomeRun:
                {
                    HitState_HomeRun(defType);
                }
                break;

        }

        // 盗塁状態をリセット
        gameMgr.gameInfo.stealInfo.Reset();
    }

    /// <summary>
    /// フライヒットのヒット演出ステート
    /// </summary>
    private void HitState_FlyBall(HITBALL_CATCH_TYPE defType)
    {
        // With two outs, every base runner is sent on to the next base and the batter waits for
        // the catch judgement. With fewer outs all runners hold, the tag-up setup runs, infield
        // flies and line drives call SetReturnRunner, and outfield flies move runners through
        // OnTagUpMove.
        if (runnerAIMgr.currOutCount == 2)
        {
            // 拘束状態
            runnerAIMgr.SetBaseRun(runnerIndex.Runner3B, BaseType.Base_H, runner_reach.none);
            runnerAIMgr.SetBaseRun(runnerIndex.Runner2B, BaseType.Base_3, runner_reach.none);
            runnerAIMgr.SetBaseRun(runnerIndex.Runner1B, BaseType.Base_2, runner_reach.none);

            RunnerAI runner = runnerAIMgr.GetRunner(runnerIndex.Batter);
            if(runner != null)
            {
                runner.SetJudgeResultWait(true);
            }
        }
        else
        {
            // 保持
            runnerAIMgr.SetRunnerCatchHold(true, runnerIndex.Total);

            // フライをキャッチしたらタッチアップ中の人を進ませる
            CheckState_Tagup(defType);

            // CheckState_Tagup runs first, resetting and possibly setting the tag-up scene and
            // disabling running before any runner is moved. Line drives pass true to
            // SetReturnRunner and infield flies pass false; short and long outfield flies share
            // one path.
            switch (defType)
            {
                case HITBALL_CATCH_TYPE.EasyInfieldFly:
                case HITBALL_CATCH_TYPE.HardInfieldFly:
                    {
                        runnerAIMgr.SetReturnRunner(false);
                    }
                    break;

                case HITBALL_CATCH_TYPE.InfieldLineDrive:
                    {
                        runnerAIMgr.SetReturnRunner(true);
                    }
                    break;

                case HITBALL_CATCH_TYPE.EasyOutfieldFly_Short:
                    {
                        OnTagUpMove(defType);
                    }
                    break;

                case HITBALL_CATCH_TYPE.EasyOutfieldFly_Long:
                case HITBALL_CATCH_TYPE.HardOutfieldFly:
                    {
                        OnTagUpMove(defType);
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// ゴロヒットのヒット演出ステート
    /// </summary>
    private void HitState_GroundBall(HITBALL_CATCH_TYPE defType)
    {
        // Nothing happens without a batter in its slot, even if base runners exist.
        RunnerAI runner = runnerAIMgr.GetRunner(runnerIndex.Batter);
        if (runner == null) return;

        runner.SetJudgeResultWait(false);

        if (runnerAIMgr.currOutCount == 2)
        {
            // 拘束状態
            runnerAIMgr.SetBaseRun(runnerIndex.Runner3B, BaseType.Base_H, runner_reach.none);
            runnerAIMgr.SetBaseRun(runnerIndex.Runner2B, BaseType.Base_3, runner_reach.none);
            runnerAIMgr.SetBaseRun(runnerIndex.Runner1B, BaseType.Base_2, runner_reach.none);
        }
        else
        {
            // 走者達の判定
            for (runnerIndex index = runnerIndex.Runner3B; index >= runnerIndex.Runner1B; --index)
            {
                // From third down to first, each runner asks its AI whether to run on a grounder.
                // A yes sends it to the base after its start base; a no sends it back.
                RunnerAI chackRunner = runnerAIMgr.GetRunner(index);
                if (chackRunner == null) continue;

                // ゴロの時はランナー走塁
                if(runnerAIMgr.func.IsEnableRunAI(EnableRunCheck.on_groundball, chackRunner))
                {
                    // 次のベースへ進む
                    runnerAIMgr.SetBaseRun(index, chackRunner.startBase + 1, runner_reach.none);
                }
                else
                {
                    // 戻る
                    chackRunner.SetRunnerState(runnerState.returnbase);
                }
            }
        }
    }

    /// <summary>
    /// ヒットのヒット演出ステート
    /// </summary>
    private void HitState_Hit(HITBALL_CATCH_TYPE defType)
    {
        // A clean hit sends each runner one base on with no AI check, and the batter stops waiting
        // for a judgement.
        runnerAIMgr.SetBaseRun(runnerIndex.Runner3B, BaseType.Base_H, runner_reach.none);
        runnerAIMgr.SetBaseRun(runnerIndex.Runner2B, BaseType.Base_3, runner_reach.none);
        runnerAIMgr.SetBaseRun(runnerIndex.Runner1B, BaseType.Base_2, runner_reach.none);

        RunnerAI runner = runnerAIMgr.GetRunner(runnerIndex.Batter);
        if (runner != null)
        {
            runner.SetJudgeResultWait(false);
        }
    }

    /// <summary>
    /// ホームランのヒット演出ステート
    /// </summary>
    private void HitState_HomeRun(HITBALL_CATCH_TYPE defType)
    {

    }

    /// <summary>
    /// 共通の更新
    /// </summary>
    private void CheckState_Common()
    {
        // Zeroes the steal delay of each base runner before the per-type handlers run.
        for (runnerIndex index = runnerIndex.Runner1B; index < runnerIndex.Total; ++index)
        {
            RunnerAI runner = runnerAIMgr.GetRunner(index);
            if (runner == null) continue;

            // 盗塁ディレイ設定中状態を解除
            runner.SetStealDelay(0f);
        }
    }

    /// <summary>
    /// ヒット処理が適用されない判定
    /// </summary>
    /// <returns></returns>
    private bool CheckState_Not_HitState(bool isFoul, HITBALL_CATCH_TYPE defType)
    {
        // 盗塁判定時の挙動
        if (gameMgr.gameInfo.isHit == false)
        {
            // Without a hit, only a wild pitch passes the gate, and any other non-hit sends all
            // base runners back. A hit that is foul goes to the foul handling instead. Both
            // rejecting paths return false.
            if (defType == HITBALL_CATCH_TYPE.WildPitch)
            {
                return true;
            }

            CheckState_NonHit();
            return false;
        }

        if (isFoul)
        {
            CheckState_Foul(defType);
            return false;
        }

        return true;
    }

    /// <summary>
    /// タッチアップの設定
    /// </summary>
    /// <param name="defType"></param>
    private void CheckState_Tagup(HITBALL_CATCH_TYPE defType)
    {
        // The tag-up scene is always cleared first, so it ends up true only with fewer than two
        // outs and a catchable infield or outfield fly; a line drive never sets it. When it is
        // set, running is disabled with ePP_NONE.
        runnerAIMgr.SetTagupScene(false);

        // アウトカウント
        if (2 > runnerAIMgr.currOutCount)
        {
            switch (defType)
            {
                case HITBALL_CATCH_TYPE.EasyInfieldFly:
                case HITBALL_CATCH_TYPE.HardInfieldFly:
                case HITBALL_CATCH_TYPE.EasyOutfieldFly_Short:
                case HITBALL_CATCH_TYPE.EasyOutfieldFly_Long:
                case HITBALL_CATCH_TYPE.HardOutfieldFly:
                    {
                        // ランナーのステートを更新
                        runnerAIMgr.SetTagupScene(true);

                        // ランナーの走塁フラグを無効化
                        runnerAIMgr.SetEnableRun(false, E_PLAYER_POSITION.ePP_NONE);
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// ヒット処理が適用されない判定の時の処理
    /// </summary>
    private void CheckState_NonHit()
    {
        for (runnerIndex index = runnerIndex.Runner1B; index < runnerIndex.Total; ++index)
        {
            RunnerAI runner = runnerAIMgr.GetRunner(index);
            if (runner == null) continue;

            // ベースへ戻る
            runner.SetRunnerState(runnerState.returnbase);
        }
    }

    /// <summary>
    /// ファール時のランナー挙動を変更
    /// </summary>
    /// <param name="defType"></param>
    private void CheckState_Foul(HITBALL_CATCH_TYPE defType)
    {
        // Foul flies make the batter wait for the catch judgement. Every foul then gets the
        // dead-ball handling, which stops stealers at their start base and sends the others back.
        switch (defType)
        {
            case HITBALL_CATCH_TYPE.EasyInfieldFly:
            case HITBALL_CATCH_TYPE.HardInfieldFly:
            case HITBALL_CATCH_TYPE.InfieldLineDrive:
            case HITBALL_CATCH_TYPE.EasyOutfieldFly_Short:
            case HITBALL_CATCH_TYPE.EasyOutfieldFly_Long:
            case HITBALL_CATCH_TYPE.HardOutfieldFly:
                {
                    RunnerAI runner = runnerAIMgr.GetRunner(runnerIndex.Batter);
                    if (runner != null)
                    {
                        runner.SetJudgeResultWait(true);
                    }
                }
                break;
        }

        runnerAIMgr.gameState.OnBallDead();
    }

    /// <summary>
    /// タッチアップでランナーを動かす
    /// </summary>
    /// <param name="type"></param>
    public void OnTagUpMove(HITBALL_CATCH_TYPE type)
    {
        // Walks from third to first. The third-base runner always watches for the tag-up, and the
        // first-base runner always has any steal stopped and goes halfway. Only the second-base
        // runner's AI is asked whether it may tag up.
        for (runnerIndex i = runnerIndex.Runner3B; i >= runnerIndex.Runner1B; --i)
        {
            RunnerAI chackRunner = runnerAIMgr.GetRunner(i);
            if (chackRunner == null) continue;

            // 条件チェック
            if (i == runnerIndex.Runner3B)
            {
                // 3塁ランナーはタッチアップ監視のみ
                chackRunner.SetRunnerState(runnerState.tagup);
                continue;
            }

            if (i == runnerIndex.Runner1B)
            {
                // 盗塁中なら止める
                runnerAIMgr.gameState.IsStealStopState(chackRunner);
                // The result of IsStealStopState is not used here; the call only stops a stealing
                // runner before the halfway state is set.
                chackRunner.SetRunnerState(runnerState.halfway);
                continue;
            }

            // タッチアップできるかどうか
            if (runnerAIMgr.func.IsEnableRunAI(EnableRunCheck.on_flyball, chackRunner))
            {
                chackRunner.SetRunnerState(runnerState.tagup);
            }
            else
            {
                // 盗塁中なら止める
                runnerAIMgr.gameState.IsStealStopState(chackRunner);
                chackRunner.SetRunnerState(runnerState.halfway);
            }
        }
    }
}
