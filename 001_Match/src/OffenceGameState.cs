/*
 * Turns events of a play into runner behaviour for the batting side. Each handler walks the runner
 * slots of the OffenceManager reached through the GameManager, and sets each present RunnerAI's
 * target base, scoring flag, run direction or state. Steal decisions live in
 * gameMgr.gameInfo.stealInfo. SetSteal resolves its per-base flags from the lead runner backwards
 * and hands each surviving steal to SetStealState, while the walk, hold and stop-steal paths clear
 * isSteal entries. SetSituation writes event numbers into a runner's animator. The query methods
 * read counts, scores and runner flags to judge double plays, walk-offs, turn end and tag-ups.
 */
using Match;
using UnityEngine;

// 攻撃側の試合進行に応じてランナーの状態を更新するクラス
public class OffenceGameState
{
    public OffenceGameState(GameManager gm)
    {
        gameMgr = gm;
    }
    
    private GameManager gameMgr = null;
    public OffenceManager runnerAIMgr { get { return gameMgr.runnerAIMgr; } }
    
    /// <summary>
    /// 盗塁などで突入
    /// </summary>
    public void OnEnterPitchAndSteal()
    {
        // Only base runners are reset to the wait run step. The batter's slot, which comes before
        // Runner1B, is excluded, and empty slots are skipped.
        for (runnerIndex index = runnerIndex.Runner1B; index < runnerIndex.Total; ++index)
        {
            RunnerAI runner = runnerAIMgr.GetRunner(index);
            if (runner == null) continue;

            runnerAIMgr.SetRunnerRunStep(runner, runner_runstep.wait);
        }
    }
    
    /// <summary>
    /// 四死球
    /// </summary>
    /// <param name="bHBP"></param>
    public void OnBaseOnBalls(bool bHBP = false)
    {
        // Goes from third down through the batter's slot, so each lead runner's move is settled
        // before the runners behind it.
        for (runnerIndex index = runnerIndex.Runner3B; index >= 0; --index)
        {
            RunnerAI runner = runnerAIMgr.GetRunner(index);
            if (runner == null) continue;

            // A runner without the force flag advances only if every slot from just behind it down
            // to Runner1B is occupied; in that case its start base's steal is also cancelled.
            // Example: a non-forced runner on third with second empty hits the gap and stays.
            if (!runner.isForce)
            {
                bool bCheckBase = true;
                for (runnerIndex i = index - 1; i >= runnerIndex.Runner1B; --i)
                {
                    RunnerAI checkRunner = runnerAIMgr.GetRunner(i);
                    if (checkRunner == null)
                    {
                        bCheckBase = false;
                        break;
                    }
                }

                if (bCheckBase)
                {
                    gameMgr.gameInfo.stealInfo.isSteal[(int)runner.startBase] = false;
                }
                else
                {
                    // On a hit by pitch, a runner that stays is also pinned to its start base and
                    // its steal is cancelled. On a walk it is left as it was.
                    if (bHBP)
                    {
                        runner.SetTargetBase(runner.startBase, true);
                        gameMgr.gameInfo.stealInfo.isSteal[(int)runner.startBase] = false;
                    }
                    continue;
                }
            }

            // Advances exactly one base: only the third-base slot scores, the direction is RunTo1B
            // offset by the start base value, and the target is the next base.
            runner.SetScore(index == runnerIndex.Runner3B);
            runner.SetBaseReach(true);
            runner.SetRunDirection((runDirection)((int)runDirection.RunTo1B + (int)runner.startBase));
            runner.SetTargetBase(runner.startBase + 1, false);
        }

        // クライアントからバッターボタン判定
        SetSituation(E_PLAYER_POSITION.ePP_BATTER, bHBP ? 3 : 2, 0);
    }
    
    /// <summary>
    /// ゲッツー処理
    /// </summary>
    public void OnGroundDouble()
    {
        // Every present runner goes two bases. If its start base plus two reaches BaseType.Max, it
        // scores and targets Max. Otherwise it takes RunTo2B offset by its slot index and targets
        // its start base plus two.
        for (runnerIndex index = runnerIndex.Runner3B; index >= 0; --index)
        {
            RunnerAI runner = runnerAIMgr.GetRunner(index);
            if (runner == null) continue;

            runner.SetScore(runner.startBase + 2 >= Match.BaseType.Max);
            runner.SetRunDirection(runner.isScore ? runDirection.RunToH : (runDirection)((int)runDirection.RunTo2B + (int)index));
            runner.SetTargetBase(runner.isScore ? Match.BaseType.Max : (runner.startBase + 2), true);
        }
    }

    /// <summary>
    /// ホームラン
    /// </summary>
    public void OnHomerun()
    {
        for (runnerIndex i = runnerIndex.Runner3B; i >= 0; --i)
        {
            RunnerAI runner = runnerAIMgr.GetRunner(i);
            if (runner == null) continue;

            // The batter stays visible, targets home, waits and plays event 4 through
            // SetSituation. The other runners' models are hidden before they target home. All of
            // them are marked as scoring with direction OnBaseH.
            if (i == runnerIndex.Batter)
            {
                runner.SetTargetBase(BaseType.Base_H, false);
                runner.SetRunnerState(runnerState.wait);
                SetSituation(runner.player.playerRole, 4, 0);
            }
            else
            {
                // 他のランナーモデルを消す
                runner.player.model.gameObject.SetActive(false);
                runner.SetTargetBase(BaseType.Base_H, false);
            }

            runner.SetScore(true);
            runner.SetRunDirection(runDirection.OnBaseH);
        }
    }
    
    /// <summary>
    /// プレイ終了と同時にイニングが終わった場合
    /// </summary>
    public void OnChangeInning()
    {
        for (runnerIndex i = runnerIndex.Batter; i <= runnerIndex.Runner3B; ++i)
        {
            RunnerAI runner = runnerAIMgr.GetRunner(i);
            if (runner != null)
            {
                // Runners already heading to the dugout are skipped, so repeated calls do not stop
                // and restart them.
                if (runner.currState == runnerState.moveDugout) continue;

                runner.SetStopMove();
                runner.SetRunnerState(runnerState.moveDugout);
            }
        }
    }

    /// <summary>
    /// プレイの終了処理
    /// </summary>
    public void OnTurnEnd()
    {
        for (runnerIndex i = runnerIndex.Runner3B; i >= 0; --i)
        {
            RunnerAI runner = runnerAIMgr.GetRunner(i);
            if (runner == null) 
            {
                continue;
            }
            else
            {
                runner.player.playerAttribute.RefreshAttributes();
            }

            // アウトカウントによってラインアップ調整する
            if (3 > gameMgr.gameInfo.outCount)
            {
                // This runs only with fewer than three outs. Runners that are out or bound for
                // home are set to wait, deactivated and have their role reset through ePP_NONE.
                // The others get the position ePP_BATTER offset by their target base, and their
                // parts, if any, switch role.
                if (runner.isOut || runner.targetBase == BaseType.Base_H)
                {
                    runner.SetRunnerState(runnerState.wait, true);
                    runner.player.SetActive(false);

                    // 残っているランナー達の役割度決めを通常に戻す
                    runnerAIMgr.RefreshRunnerRole(runner.player.playerRole, E_PLAYER_POSITION.ePP_NONE, true);
                }
                else
                {
                    // ベースに進んでるランナー達の役割度決めを更新する
                    runnerAIMgr.RefreshRunnerRole(runner.player.playerRole, (E_PLAYER_POSITION.ePP_BATTER + (int)runner.targetBase), false);
                    if (runner.player.parts != null)
                    {
                        runner.player.parts.SwitchPartsRole();
                    }
                }
            }
        }

        // 保持状態のFlagを戻す
        runnerAIMgr.Reset(true);
    }

    /// <summary>
    /// 保持（球審の投手に対する１回の投球動作の終わり）
    /// </summary>
    /// <param name="targetBase"></param>
    public void OnHold(BaseType targetBase)
    {
        runnerAIMgr.func.Verify_StealState();

        // 2アウトのフルカウントの場合
        if (runnerAIMgr.func.IsEnableUseAI() && IsStealScene() == false)
        {
            // Runs only when the AI may decide and the count is two outs, three balls and two
            // strikes. For the Base1B, Base1B2B and BaseFull layouts the steal flags of the
            // occupied bases are cleared; other layouts keep theirs.
            switch (runnerAIMgr.GetBaseRunnerState())
            {
                case BaseRunnerState.Base1B:
                    gameMgr.gameInfo.stealInfo.steal1Bto2B = false;
                    break;

                case BaseRunnerState.Base1B2B:
                    gameMgr.gameInfo.stealInfo.steal1Bto2B = false;
                    gameMgr.gameInfo.stealInfo.steal2Bto3B = false;
                    break;

                case BaseRunnerState.BaseFull:
                    gameMgr.gameInfo.stealInfo.steal1Bto2B = false;
                    gameMgr.gameInfo.stealInfo.steal2Bto3B = false;
                    gameMgr.gameInfo.stealInfo.steal3BtoHome = false;
                    break;
            }
        }

        for (runnerIndex i = runnerIndex.Runner1B; i < runnerIndex.Total; ++i)
        {
            RunnerAI runner = runnerAIMgr.GetRunner(i);
            if (runner == null) continue;

            // Stealing runners are handed to IsReverseReturnOnHold. The rest go halfway if they
            // started on targetBase and wait otherwise.
            if(gameMgr.gameInfo.stealInfo.isSteal[(int)i])
            {
                if(runnerAIMgr.func.IsReverseReturnOnHold(runner, true))
                {
                    continue;
                }
            }
            else
            {
                // 保持
                runner.SetRunnerState(runner.startBase == targetBase ? runnerState.halfway : runnerState.wait);
            }
        }
    }

    /// <summary>
    /// ボールデッド状態
    /// </summary>
    public void OnBallDead()
    {
        // The loop stops before index 0. Stealing runners are halted back on their start base, and
        // the others return to base.
        for (runnerIndex index = runnerIndex.Runner3B; index > 0; --index)
        {
            RunnerAI runner = runnerAIMgr.GetRunner(index);
            if (runner == null) continue;

            if (runner.isSteal)
            {
                runner.SetTargetBase(runner.startBase, false);
                runner.SetRunnerState(runnerState.movestop);
            }
            else
            {
                runner.SetRunnerState(runnerState.returnbase);
            }
        }
    }

    /// <summary>
    /// 演出ステートを設定
    /// </summary>
    /// <param name="ePosition"></param>
    /// <param name="nType"></param>
    /// <param name="nDetailType"></param>
    public void SetSituation(E_PLAYER_POSITION ePosition, int nType, int nDetailType = 0, bool bPlay = true)
    {
        // A missing runner is ignored. Offence triggers are reset before the type and detail are
        // written, and with bPlay false tEvent is not fired. Callers here pass 2 for a walk, 3 for
        // a hit by pitch and 4 for a home run.
        var runner = runnerAIMgr.GetRunner(ePosition);
        if (runner != null)
        {
            runner.player.parameter.ResetTrigger_Offence();
            runner.player.animator.parameter.SetInt(atk_common.nEventType.ToString(), nType);
            runner.player.animator.parameter.SetInt(atk_common.nEventDetailType.ToString(), nDetailType);
            if (bPlay)
            {
                runner.player.animator.parameter.SetTrigger(atk_common.tEvent.ToString(), true, 1);
            }
        }
    }

    /// <summary>
    /// 盗塁や、盗塁の保持を設定する
    /// </summary>
    /// <param name="bHold"></param>
    public void SetSteal(bool bHold = false)
    {
        // ベースにランナーがいなければ盗塁判定を切る
        RunnerAI runner1B = runnerAIMgr.GetRunner(E_PLAYER_POSITION.ePP_RUNNER_1B);
        RunnerAI runner2B = runnerAIMgr.GetRunner(E_PLAYER_POSITION.ePP_RUNNER_2B);
        RunnerAI runner3B = runnerAIMgr.GetRunner(E_PLAYER_POSITION.ePP_RUNNER_3B);
        // Empty bases lose their steal flag first, so the checks below only see steals that have a
        // runner.
        if (runner1B == null) gameMgr.gameInfo.stealInfo.steal1Bto2B = false;
        if (runner2B == null) gameMgr.gameInfo.stealInfo.steal2Bto3B = false;
        if (runner3B == null) gameMgr.gameInfo.stealInfo.steal3BtoHome = false;

        // 保持の場合待機時間を設定
        float holdStealDelay = RunnerMotionConstTBL.GetData(RunnerMotionConstType.HoldStealDelay);

        // Resolved from third backwards: a runner may steal only if the base ahead is empty or
        // that base's runner steals too, and cancelling the 2B steal also cancels the 1B one.
        // Example: bases loaded with only steal1Bto2B set ends with that flag cleared. bHold swaps
        // each per-base delay for HoldStealDelay.
        if (gameMgr.gameInfo.stealInfo.steal3BtoHome)
        {
            SetStealState(runnerIndex.Runner3B, true, bHold ? holdStealDelay : gameMgr.gameInfo.stealInfo.stealDelayTime3BtoHB);
        }

        // 先の塁のランナーが盗塁しない場合は盗塁を取り消す
        if (gameMgr.gameInfo.stealInfo.steal2Bto3B)
        {
            if (runner3B != null && gameMgr.gameInfo.stealInfo.steal3BtoHome == false)
            {
                gameMgr.gameInfo.stealInfo.steal1Bto2B = false;
                gameMgr.gameInfo.stealInfo.steal2Bto3B = false;
            }
            else
            {
                SetStealState(runnerIndex.Runner2B, true, bHold ? holdStealDelay : gameMgr.gameInfo.stealInfo.stealDelayTime2Bto3B);
            }
        }

        if (gameMgr.gameInfo.stealInfo.steal1Bto2B)
        {
            if (runner2B != null && gameMgr.gameInfo.stealInfo.steal2Bto3B == false)
            {
                gameMgr.gameInfo.stealInfo.steal1Bto2B = false;
            }
            else
            {
                SetStealState(runnerIndex.Runner1B, true, bHold ? holdStealDelay : gameMgr.gameInfo.stealInfo.stealDelayTime1Bto2B);
            }
        }
    }

    /// <summary>
    /// 盗塁状態を設定する
    /// </summary>
    /// <param name="index"></param>
    /// <param name="isSteal"></param>
    public void SetStealState(runnerIndex index, bool isSteal, float delayTime)
    {
        // Only a present runner with isSteal true is changed. It loses its force and base-reach
        // flags, registers the next base as its ahead base and enters the steal state, and the
        // manager's steal scene is switched on.
        RunnerAI runner = runnerAIMgr.GetRunner(index);

        if (runner != null)
        {
            if (isSteal == true)
            {
                // 盗塁演出状態
                runnerAIMgr.SetStealScene(true);
                runner.SetStealDelay(delayTime);
                runner.SetForce(false);
                runner.SetBaseReach(false);
                runnerAIMgr.SetAheadBaseRunner(runner.player.playerRole, (runner.startBase + 1));
                runner.SetRunnerState(runnerState.steal);
            }
        }
    }

    /// <summary>
    /// ダブルプレイが取れるか取れないか
    /// </summary>
    public bool IsDoublePlay()
    {
        // Counts slots, batter included, whose runner is both out and forced. Two such outs, for
        // example at second and at first, give true.
        int count = 0;
        for (runnerIndex i = runnerIndex.Batter; i < runnerIndex.Total; ++i)
        {
            RunnerAI runner = runnerAIMgr.GetRunner(i);
            if (runner != null)
            {
                if (runner.isOut == true && runner.isForce == true)
                {
                    ++count;
                }
            }
        }

        return (2 <= count);
    }

    /// <summary>
    /// 裏の9回以降でホームチームが得点したか
    /// </summary>
    /// <param name="IsAddHomeRunnerScore"></param>
    /// <returns></returns>
    public bool IsWorkOff(bool IsAddHomeRunnerScore)
    {
        // Applies only from the ninth inning on, in the bottom half. With IsAddHomeRunnerScore
        // this play's scoring runners are added: away 3 and home 2 plus two scorers gives 4 > 3,
        // so true; a tie stays false.
        if (9 <= gameMgr.gameInfo.inning)
        {
            if (gameMgr.gameInfo.inningType == InningType.Bottom)
            {
                int nHomeScore = gameMgr.gameInfo.homeScore;

                // 9回裏で同点の状態でサヨナラホームランも有り
                nHomeScore += IsAddHomeRunnerScore ? runnerAIMgr.GetRunnerCount(runnerCountType.score) : 0;

                return (gameMgr.gameInfo.awayScore < nHomeScore);
            }
        }

        return false;
    }

    public bool IsStealScene()
    {
        // Returns false only at two outs, two strikes and three balls; OnHold uses that case to
        // cancel steals.
        if (gameMgr.gameInfo.outCount == 2 &&
            gameMgr.gameInfo.strikeCount == 2 &&
            gameMgr.gameInfo.ballCount == 3)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// ターンが終わるタイミングか
    /// </summary>
    /// <returns></returns>
    public bool IsTurnEnd()
    {
        // 引く条件
        if (gameMgr.gameInfo.hitResult == HitResult.Foul ||
            gameMgr.gameInfo.hitResult == HitResult.BuntOut)
        {
            return true;
        }

        // Otherwise the turn stays open while any runner that is not out is still running to a
        // base or returning to one. With no such runner the result is true.
        for (runnerIndex i = runnerIndex.Batter; i < runnerIndex.Total; ++i)
        {
            RunnerAI runner = runnerAIMgr.GetRunner(i);
            if (runner != null)
            {
                if (runner.isOut == false)
                {
                    switch (runner.runState)
                    {
                        case runDirection.RunTo1B:
                        case runDirection.RunTo2B:
                        case runDirection.RunTo3B:
                        case runDirection.RunToH:
                        case runDirection.Return1B:
                        case runDirection.Return2B:
                        case runDirection.Return3B:
                            return false;
                    }
                }
            }
        }

        return true;
    }

    /// <summary>
    /// ランナーのステートを盗塁中から止まってる状態にする
    /// </summary>
    /// <param name="runner"></param>
    public bool IsStealStopState(RunnerAI runner, bool isReturnBase = false)
    {
        // Returns false only after stopping a stealing runner, and true when the runner is null or
        // not stealing. Stopping clears its ahead base and its isSteal entry by start base;
        // isReturnBase also sends it back to currentBase.
        if (runner != null)
        {
            if (runner.isSteal)
            {
                // 置換後のランナーで止まる
                runnerAIMgr.SetAheadBaseRunner(runner.player.playerRole, BaseType.None, true);

                // 盗塁状態を解除
                gameMgr.gameInfo.stealInfo.isSteal[(int)runner.startBase] = false;

                // 戻る
                if (isReturnBase)
                {
                    runnerAIMgr.SetBaseRun(runner, runner.currentBase, runner_reach.none);
                }

                return false;
            }
        }

        return true;
    }

    /// <summary>
    /// 同タイミング判定
    /// </summary>
    public void IsCompete(RunnerAI runner, float fThrowTime)
    {
        // Flags a close play when the throw's arrival time and the runner's remaining move time
        // differ by at most CompeteTime. Example: a throw at 1.2 against 1.0 remaining gives 0.2,
        // which counts as close if the constant is 0.2 or more.
        if (runner == null) return;

        //送球到着と、ベース到着までのタイミングが同じか
        if (RunnerMotionConstTBL.GetData(RunnerMotionConstType.CompeteTime) >= Mathf.Abs(fThrowTime - runner.moveRemainTime))
        {
            runner.SetCompete();
        }
    }

    /// <summary>
    /// タッチアップシーンかどうか
    /// </summary>
    /// <param name="runner"></param>
    /// <param name="isFoul"></param>
    /// <returns></returns>
    public bool IsTagUpScene(RunnerAI runner, bool isFoul, bool nextRunnerCheck, HITBALL_CATCH_TYPE defType)
    {
        //ファールフライ以外でベース到着状態、あるいは次の走者がタッチアップ状態の場合
        if (!isFoul && (runner.isBaseReach || nextRunnerCheck))
        {
            //外野フライの時はタッチアップさせる
            if (defType == HITBALL_CATCH_TYPE.EasyOutfieldFly_Long || defType == HITBALL_CATCH_TYPE.HardOutfieldFly)
                return true;
        }

        // Reached for fouls, for runners not at base when nextRunnerCheck is false, and for catch
        // types other than the long easy and hard outfield flies. The runner must be non-null
        // whenever isFoul is false.
        return false;
    }

}
