/*
 * Decides how base runners react once a fielder's catch resolves, given whether the catch
 * succeeded and what kind of batted ball it was. OnCatchRunnerState is the entry point: it first
 * runs CatchState_Common, which turns running on and, on a failed catch, clears tag-up and
 * judgement waits and updates the batter runner. It then hands the remaining work to a fly,
 * grounder or hit handler. All runner state is held by the OffenceManager reached through
 * GameManager, so this class keeps only that reference.
 */
using UnityEngine;
using Match;
using Utage;

/// <summary>
/// オフェンス　捕球状態遷移管理.
/// </summary>
public class OffenceCatchState
{
    //--------------------------------------------------------------
    // constructor.
    //--------------------------------------------------------------
    public OffenceCatchState (GameManager gm)
    {
        // Only the GameManager is stored; every other manager is reached through it on each
        // access.
        gameMgr = gm;
    }


    //--------------------------------------------------------------
	// プロパティ.
	//--------------------------------------------------------------
    /// <summary>
    /// GameManager.
    /// </summary>
    GameManager gameMgr { get; set; }
    /// <summary>
    /// 走者AIマネージャー.
    /// </summary>
    OffenceManager runnerAIMgr
    {
        get
        {
            // Re-reads the manager from gameMgr on each access instead of caching it, so it
            // follows whatever GameManager currently holds.
            return gameMgr.runnerAIMgr;
        }
    }


    //------------------------------------------------------------
	// 捕球状態による、AIManager側のStateを変更(捕球モーション開始時).
    // anim eventの miss / not_miss / success / not_success / thrown / not_thrown で呼ばれる.
	//------------------------------------------------------------
    public void OnCatchRunnerState(bool bSuccess, HITBALL_CATCH_TYPE defType)
    {
        // 成否共通.
        // Fail/Success共通でまたぐ場合(0アウト3塁以下はCatchFailedで呼ばれているので抜けている)
        CatchState_Common(bSuccess, defType);

        // ボールタイプによって処理を分ける.
        switch (defType)
        {
            // CatchState_Common has already run at this point, so the per-type handlers see
            // running enabled and any failed-catch cleanup done. Catch types not listed in this
            // switch get only that common handling.
            case HITBALL_CATCH_TYPE.EasyInfieldFly:
            case HITBALL_CATCH_TYPE.HardInfieldFly:
            case HITBALL_CATCH_TYPE.EasyOutfieldFly_Short:
            case HITBALL_CATCH_TYPE.EasyOutfieldFly_Long:
            case HITBALL_CATCH_TYPE.HardOutfieldFly:
                // All five fly types share one handler; bSuccess decides between tag-up style
                // advancing and retreating.
                CatchState_FlyBall(defType, bSuccess);
                break;

            case HITBALL_CATCH_TYPE.InfieldLineDrive:
            case HITBALL_CATCH_TYPE.EasyInfieldGround:
            case HITBALL_CATCH_TYPE.HardInfieldGround:
            case HITBALL_CATCH_TYPE.WildPitch:
                // Line drives, grounders and wild pitches share the grounder rules, where forced
                // runners always move on.
                CatchState_GroundBall(defType, bSuccess);
                break;

            case HITBALL_CATCH_TYPE.InfieldGroundHit:
            case HITBALL_CATCH_TYPE.OutfieldHit_Short:
            case HITBALL_CATCH_TYPE.OutfieldHit_Long:
            case HITBALL_CATCH_TYPE.HomeRun:
                // CatchState_Hit has an empty body, so hits and home runs get nothing beyond
                // CatchState_Common.
                CatchState_Hit(defType, bSuccess);
                break;
        }
    }

    //-----------------------------------------------------
    // フライ捕球の場合の結果処理
    //-----------------------------------------------------
    void CatchState_FlyBall(HITBALL_CATCH_TYPE defType, bool bSuccess)
    {
        // 走者を前進させる.
        for (var r = runnerIndex.Runner3B; r >= runnerIndex.Runner1B; r--)
        {
            // Runners are visited from third base down to first, so a lead runner is handled
            // before those behind it. A null slot is an empty base.
            RunnerAI runner = runnerAIMgr.GetRunner(r);
            if (runner == null)
            {
                continue;
            }

            // Stayで待機させる.
            runner.SetCatchHold(false);

            // インフィールドFLYと半音打球.
            if (gameMgr.defenseCoreMgr.HIT_CATCH_MANAGER.IsInfieldFly)
            {
                // バック開始.
                runnerAIMgr.SetReturnBase(runner);
                // With an infield fly every runner is sent back to its base, whatever bSuccess is,
                // and the rest of the loop body is skipped.
                continue;
            }

            // On a clean catch, a runner caught halfway turns back, and any other runner advances
            // one base if the on_flyball check allows it. On a dropped fly the on_groundball check
            // decides instead: pass means advance one base, fail means return.
            if (bSuccess)
            {
                // 半音打 → 戻る.
                if (runner.currState == runnerState.halfway)
                {
                    // Only halfway runners get this retreat state; runners already on base fall
                    // through to the advance check.
                    runner.SetRunnerState(runnerState.halfway_return);
                }
                // 進塁できるかを確認
                else if (runnerAIMgr.func.IsEnableRunAI(EnableRunCheck.on_flyball, runner))
                {
                    // 各ベースにAIManagerのStateを切り替え.
                    runnerAIMgr.SetBaseRun(runner, runner.startBase + 1);
                }
            }
            else
            {
                // ドロフライ捕りなおし.
                if (runnerAIMgr.func.IsEnableRunAI(EnableRunCheck.on_groundball, runner))
                {
                    // runnerに対して 現在のベース+1の行先で移動指示.
                    runnerAIMgr.SetBaseRun(runner, runner.startBase + 1);
                }
                else
                {
                    // 戻る
                    runnerAIMgr.SetReturnBase(runner);
                }
            }
        }
    }

    //-----------------------------------------------------
    // ゴロ捕球の場合の結果処理
    //-----------------------------------------------------
    void CatchState_GroundBall(HITBALL_CATCH_TYPE defType, bool bSuccess)
    {
        // 三振ゴロの場合、何もしない.
        // 一塁は開始時、1バックもしない.
        if (bSuccess)
        {
            // A successful grounder catch changes no runner here; only the common handling
            // applies.
            return;
        }

        // 走者を前進させる.
        for (var r = runnerIndex.Runner3B; r >= runnerIndex.Runner1B; r--)
        {
            RunnerAI runner = runnerAIMgr.GetRunner(r);
            if (runner != null)
            {
                // runnerの走塁タイプが"on_groundball"かつ見逃し済み。
                bool isEnable = runner.isForce;
                // A forced runner advances without asking the AI. Any other runner advances only
                // if the on_groundball check passes. For example, a forced runner whose startBase
                // is first base is sent to startBase + 1, second base.
                if (!isEnable)
                {
                    if (runnerAIMgr.func.IsEnableRunAI(EnableRunCheck.on_groundball, runner))
                    {
                        // This overload of SetBaseRun is passed the runner index r, unlike the fly
                        // handler, which passes the RunnerAI.
                        isEnable = true;
                    }
                }

                // 先の行き先をチェック.
                if (isEnable)
                {
                    // 各ベースにAIManagerのStateを切り替え.
                    runnerAIMgr.SetBaseRun(r, runner.startBase + 1);
                }
            }
        }
    }

    //-----------------------------------------------------
    // ヒット捕球の場合の結果処理
    //-----------------------------------------------------
    void CatchState_Hit(HITBALL_CATCH_TYPE defType, bool bSuccess)
    {
    }


    //-----------------------------------------------------
    // [OffenceCatchState/OffenceManager共通]
    // 捕球時に、成否を判定する
    //-----------------------------------------------------
    public void CatchState_Common(bool bSuccessCatch, HITBALL_CATCH_TYPE defType)
    {
        // スイングやヒット等の基本処理が実行する為、先に行っておく.
        runnerAIMgr.SetEnableRun(true);
        // SetEnableRun(true) comes before this return, so running is enabled on success and on
        // failure alike.
        if (bSuccessCatch)
        {
            return;
        }

        // タッチアップシーン、OFFの場合.
        runnerAIMgr.SetTagupScene(false);
        // The hit type is recorded only for failed catches, before the two follow-up checks below
        // read runner state.
        runnerAIMgr.SetHitBalltype(defType);
        
        // 判定待ちの場合、OFFにする.
        var runnerBar = runnerAIMgr.GetRunner(runnerIndex.Batter);
        if (runnerBar != null)
        {
            // Clears the batter runner's judgement wait so it does not keep waiting for a catch
            // verdict that has already been decided.
            runnerBar.SetJudgeResultWait(false);
        }

        // 捕球が失敗した場合、無条件で進ませるし、
        // 残ってる走者で塁を踏んでる場合は引き上げ以外にも処理がいる.
        CheckState_CatchFailed_RunnerValid();
        // RunnerValid runs first so the batter's base-reach check is done before the two-out
        // handling reads isBaseReach.
        CheckState_CatchFailed_Batter_Process();
    }

    //-----------------------------------------------------
    // [OffenceCatchState/OffenceManager共通]
    // 残ってる走者で塁を踏んでる場合は引き上げ以外にも処理がいる
    //-----------------------------------------------------
    public void CheckState_CatchFailed_Batter_Process()
    {
        RunnerAI runnerBar = runnerAIMgr.GetRunner(runnerIndex.Batter);
        // Acts only when the batter runner exists and the out count is exactly two.
        if (runnerBar != null && runnerAIMgr.currOutCount == 2)
        {
            // 塁に到達している走者がます引き上げる.
            if (runnerBar.isBaseReach)
            {
                // A batter runner that has already reached a base is registered as on-base at its
                // startBase.
                runnerAIMgr.SetOnBaseRunner(runnerBar.startBase, runnerBar.player.playerRole, runnerBar.isJudgeResultWait);
            }

            // 捕球失敗時、 タッチアップ、ReachOn走塁でない、かつ、進塁中で無い状態なら、進塁方向に1つ先のベースで切る.
            if (runnerBar.isAI && !runnerBar.isAdvance && !runnerAIMgr.isTagupScene && runnerAIMgr.func.IsEnableRunAI(EnableRunCheck.not_reach_base_default, runnerBar))
            {
                // An AI batter runner that is not advancing and not in a tag-up scene is pushed
                // one base further if the not_reach_base_default check allows it. The manager gets
                // targetBase + 1 while the runner's own target is set from currentBase + 1.
                runnerAIMgr.SetChangeToBase(runnerBar.player.playerRole, true, runnerBar.targetBase + 1);
                runnerBar.SetTargetBase(runnerBar.currentBase + 1);
                runnerBar.motion.SetReachMotion(runner_reach.none);
                // Clears the reach motion and takes the fade distance from the motion constant
                // table.
                runnerBar.motion.reachmotionDist = RunnerMotionConstTBL.GetData(RunnerMotionConstType.AIOverrunCheckFadeTime);
            }
        }
    }

    //-----------------------------------------------------
    // [OffenceCatchState/OffenceManager共通]
    // 捕球に失敗した場合、無条件で進ませるし、残ってる走者で塁を踏んでる場合は引き上げ以外にも処理がいる
    //-----------------------------------------------------
    public void CheckState_CatchFailed_RunnerValid()
    {
        // ファール時.
        if (gameMgr.gameInfo.isFoul)
        {
            // A foul ball leaves the batter runner untouched.
            return;
        }

        // 捕球が失敗した場合、無条件で進ませるし、残ってる走者で塁を踏んでる場合は引き上げ以外にも処理がいる
        RunnerAI runnerBat = runnerAIMgr.GetRunner(runnerIndex.Batter);
        if (runnerBat != null)
        {
            if (!runnerBat.isOut)
            {
                // 判定待ちをオフ.
                runnerBat.SetJudgeResultWait(false);

                // Runs only for a batter runner that is not out, after its judgement wait is
                // cleared.
                runnerAIMgr.func.IsValidBaseReach(runnerBat);
            }
        }
    }
}
