/*
 * Decides how base runners act during a match: whether each runner advances, holds, returns,
 * steals, leads off or tags up, and when a reached base or a run is judged and reported. Most
 * decisions compare a runner's expected run time with the defense's expected time to the same
 * base. The run time is distance over a speed built from player attributes. The defense time comes
 * from the defense core's time expectation manager. The class stores only the GameManager
 * reference and reads and writes runner flags through its OffenceManager. Some checks call each
 * other, so a check on one runner can depend on a nested check of the runner ahead.
 */
using Match;
using System;
using UnityEngine;


/// <summary>
/// Holds no per-runner data, so one instance serves every runner, and each method reads the current
/// game info at call time.
/// </summary>
public class OffenceFunction
{
    public OffenceFunction(Match.GameManager gm)
    {
        gameMgr = gm;
    }


    /// <summary>
    /// The only stored state. The constructor sets it, and every member reads from it.
    /// </summary>
    Match.GameManager gameMgr { get; set; }
    /// <summary>
    /// Resolved through gameMgr on each access, so it always follows whichever offence manager the
    /// game manager currently holds.
    /// </summary>
    OffenceManager runnerAIMgr { get { return gameMgr.runnerAIMgr; } }


    #region 러너움직임 공용함수

    // targetBase: 목표루, statAttribute: 설정수치, runTime: 러닝타임
    public bool IsEnableRunAI(EnableRunCheck type, RunnerAI runner, bool isNextRunner = false, bool isHitBall = false) 
    {
        // A null runner is never allowed to run. For any other runner, each check type fills in
        // the target base, the attribute bonus, the run time and any extra time, then the shared
        // comparison below decides.
        if (runner == null) { return false; }
        
        // These stay zero for any check type whose verifier leaves them alone. Only
        // not_reach_base_default sets extraTime, which is the leg beyond the current target base.
        BaseType        targetBase      = BaseType.None;
        float           expectTime      = 0f;
        float           statAttribute   = 0f;
        float           runTime         = 0f;
        float           extraTime       = 0f;
        float           resultTime      = 0f;
        
        // Each case either returns its own verdict early or falls through to the common time
        // comparison after the switch.
        switch (type)
        {
        case EnableRunCheck.not_reach_base_default:
            if(Verify_not_reach_base_default(runner, out targetBase, out statAttribute, out runTime, out extraTime) == false) 
            {
                // When going past the current target is refused, the manager's
                // ForceBackRun_PrevRunner is called with this runner's role and its target base
                // before returning false.
                runnerAIMgr.ForceBackRun_PrevRunner(runner.player.playerRole, runner.targetBase);
                return false;
            }
            break;
        case EnableRunCheck.on_reach_base:
            if(Verify_on_reach_base(runner, out targetBase, out statAttribute, out runTime) == false) 
            {
                return false;
            }
            break;
        case EnableRunCheck.on_groundball:
            // A runner flagged isForce is let go at once on a ground ball, with no timing test.
            if(runner.isForce) 
            {
                return true;
            }
            // With runners on first and third and at least one out, the third-base runner is sent
            // without any timing comparison.
            if (runner.player.playerRole == E_PLAYER_POSITION.ePP_RUNNER_3B && gameMgr.gameInfo.outCount >= 1 && runnerAIMgr.GetBaseRunnerState() == BaseRunnerState.Base1B3B )
            {
                return true;
            }
            if(Verify_on_groundball(runner, isHitBall, out targetBase, out statAttribute, out runTime) == false) 
            {
                return false;
            }
            break;
        case EnableRunCheck.on_flyball:
            if (Verify_on_flyball(runner, isNextRunner, isHitBall, out targetBase, out statAttribute, out runTime) == false)
            {
                return false;
            }
            break;
        case EnableRunCheck.on_throw:
            // The throw check returns its own verdict and may retarget the runner as a side
            // effect, so it never reaches the time comparison below.
            return Verify_on_throw(runner);
        }

        if (type == EnableRunCheck.on_flyball)
        {
            // This is the defense's expected time from now to reach the chosen base. The runner's
            // isForce flag is passed along with the base index.
            expectTime = gameMgr.defenseCoreMgr.TIME_EXPECT_MANAGER.GetExpectTimeFromNow((int) targetBase, runner.isForce);
        }
        else
        {
            expectTime = gameMgr.defenseCoreMgr.TIME_EXPECT_MANAGER.GetExpectTimeFromNow((int) targetBase, runner.isForce);
        }
            


        // Example: runTime 3.0, extraTime 1.5 and statAttribute 0.4 give 4.1. Against a defense
        // time of 4.5 the runner goes; against 4.0 it does not. A larger attribute value therefore
        // makes running more likely.
        resultTime = extraTime + runTime - statAttribute;
        return resultTime < expectTime;
    }

    #region RunActionAvailable Verification Function
    /// <summary>
    /// Tests whether a runner already headed for its target base can carry on one base further. It
    /// returns the remaining leg to the current target and the next base-to-base leg separately,
    /// and the caller adds them.
    /// </summary>
    bool Verify_not_reach_base_default(RunnerAI runner, out BaseType targetBase, out float statAttribute, out float runTime, out float runTimeToNextBase)
    {
        targetBase = BaseType.None;
        statAttribute = 0f;
        runTime = 0f;
        runTimeToNextBase = 0f;

        // A target one past index 4 is out of range, so a runner whose target is already at index
        // 4 or above is refused.
        if ((int)runner.targetBase + 1 > 4)
        { 
            return false;
        }

        // Both rules must pass. The base-availability rule runs with overrun checking on, which
        // can nest an IsEnableRunAI check on the runner ahead. The hit-ball-type rule comes from
        // IsEnableOverrun_HitBallType.
        bool enableRun2Base = IsEnableRun2TargetBase(runner.player.playerRole, runner.targetBase + 1, bOverrunCheck: true);
        bool enableOverrun = IsEnableOverrun_HitBallType();

        if (enableRun2Base && enableOverrun)
        {
            targetBase = runner.targetBase + 1;
            statAttribute = runner.player.playerAttribute.GetAttrib(GetRunType());
            // The first leg runs from the runner's present position to its current target base,
            // with isNextBase false.
            runTime = CalcExpectedRunTime(runner, runner.player.model.GetPosition(), MatchUtility.GetBasePos(runner.targetBase), false, false);
            // The second leg is timed base to base with isNextBase true. For a curved mover this
            // reads a stored outfield path time instead of measuring distance.
            runTimeToNextBase = CalcExpectedRunTime(runner, MatchUtility.GetBasePos(runner.targetBase), MatchUtility.GetBasePos(targetBase), true, false);
            
            return true;
        }

        return false;
    }

    /// <summary>
    /// Always succeeds. It supplies the base after currentBase and the run time from the present
    /// position. Both flags are true, so a curved mover uses the path lookup.
    /// </summary>
    bool Verify_on_reach_base(RunnerAI runner, out BaseType targetBase, out float statAttribute, out float runTime)
    {
        targetBase      = runner.currentBase + 1;
        statAttribute   = runner.player.playerAttribute.GetAttrib(GetRunType());
        runTime         = CalcExpectedRunTime(runner, runner.player.model.GetPosition(), MatchUtility.GetBasePos(targetBase), true, true);
        return true;
    }

    /// <summary>
    /// A ground-ball advance is considered only when AI control applies. First- and third-base
    /// runners qualify directly. A second-base runner on a hit ball is held unless the third-base
    /// runner is absent or already running home. Any other role, the batter included, is refused.
    /// </summary>
    bool Verify_on_groundball(RunnerAI runner, bool isHitBall, out BaseType targetBase, out float statAttribute, out float runTime)
    {
        targetBase      = BaseType.None;
        statAttribute   = 0f;
        runTime         = 0f;

        bool enableUseAI = IsEnableUseAI(isHitBall);
        if(enableUseAI) 
        {
            bool enableLeadFlyBall = false;
            switch (runner.player.playerRole)
            {
            case E_PLAYER_POSITION.ePP_RUNNER_1B:
            case E_PLAYER_POSITION.ePP_RUNNER_3B:
                {
                    enableLeadFlyBall = true;
                }
                break;
            case E_PLAYER_POSITION.ePP_RUNNER_2B:
                {
                    if (isHitBall)
                    {
                        var runner3B = runnerAIMgr.GetRunner(E_PLAYER_POSITION.ePP_RUNNER_3B);
                        if(runner3B != null && runner3B.runState != runDirection.RunToH)
                        {
                            return false;
                        }
                    }

                    enableLeadFlyBall = true;
                }
                break;
            }

            if(enableLeadFlyBall) 
            {
                // The target is counted from startBase, so a runner who has already moved still
                // aims one base past where the play began.
                targetBase      = runner.startBase + 1;
                // A ground ball uses its own time-bonus attribute instead of the general run type.
                statAttribute   = runner.player.playerAttribute.GetAttrib(PlayerAttributeType.R_AddTime_Groundball);
                runTime         = CalcExpectedRunTime(runner, runner.player.model.GetPosition(), MatchUtility.GetBasePos(targetBase));
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Lets a runner advance on a fly ball only when AI control applies and the game state reports
    /// a tag-up scene. In network games a halfway runner is excluded. Runners on first and second
    /// are also held when the runner directly ahead exists and would not itself advance. That is
    /// found by a nested IsEnableRunAI call with isNextRunner true.
    /// </summary>
    bool Verify_on_flyball(RunnerAI runner, bool isNextRunner, bool isHitBall, out BaseType targetBase, out float statAttribute, out float runTime)
    {
        targetBase      = BaseType.None;
        statAttribute   = 0f;
        runTime         = 0f;

        bool enableUseAI = IsEnableUseAI(isHitBall, runner.currState == runnerState.halfway);
        if (enableUseAI && runnerAIMgr.gameState.IsTagUpScene(runner, gameMgr.gameInfo.isFoul, isNextRunner, runnerAIMgr.hitBallType))
        {
            targetBase = runner.startBase + 1;
            statAttribute = runner.player.playerAttribute.GetAttrib(PlayerAttributeType.R_AddTime_Flyball);
            runTime = CalcExpectedRunTime(runner, runner.player.model.GetPosition(), MatchUtility.GetBasePos(targetBase));
            switch (runner.player.playerRole)
            {
            case E_PLAYER_POSITION.ePP_RUNNER_1B:
                {
                    RunnerAI runner2B = runnerAIMgr.GetRunner(runnerIndex.Runner2B);
                    // Only the 1B and 2B roles nest a further check, so the chain ends at any
                    // runner whose role has no case here.
                    if (runner2B != null && !IsEnableRunAI(EnableRunCheck.on_flyball, runner2B, true, isHitBall))
                    {
                        return false;
                    } 
                }
                break;
            case E_PLAYER_POSITION.ePP_RUNNER_2B:
                {
                    RunnerAI runner3B = runnerAIMgr.GetRunner(runnerIndex.Runner3B);
                    if (runner3B != null && !IsEnableRunAI(EnableRunCheck.on_flyball, runner3B, true, isHitBall))
                    {
                        return false;
                    }
                }
                break;
            }
            return true;
        }
        
        return false;
    }

    /// <summary>
    /// Runs when a throw is made and decides whether a running AI runner stays committed or turns
    /// back. It returns false when the runner is excluded from this decision, and true once it has
    /// evaluated, whether or not it sent the runner back.
    /// </summary>
    bool Verify_on_throw(RunnerAI runner)
    {
        // The caught flag is set before any exclusion, so it stays set even when this runner is
        // skipped. IsEnableOverrun_HitBallType reads this flag for hard-hit balls.
        runnerAIMgr.SetIsCatch(true);
        #region 공통
        // Excluded runners are those running to or targeting first, forced, already on a base,
        // user-controlled or stealing. Also excluded: any runner during a tag-up scene, or when
        // the manager's out count is two.
        if (runner.runState == runDirection.RunTo1B
            || runner.targetBase == BaseType.Base_1
            || runner.isForce
            || runner.isBaseReach
            || !runner.isAI
            || runner.isSteal
            || runnerAIMgr.isTagupScene
            || gameMgr.runnerAIMgr.currOutCount == 2
            )
        {
            return false;
        }

        var baseState = gameMgr.runnerAIMgr.GetBaseRunnerState();
        // With runners on first and third and one out, the third-base runner is also left alone.
        if (runner.player.playerRole == E_PLAYER_POSITION.ePP_RUNNER_3B
            && baseState == BaseRunnerState.Base1B3B
            && gameMgr.runnerAIMgr.currOutCount == 1)
        {
            return false;
        }

        float basePerDist = Vector3.Distance(MatchUtility.GetBasePos(runner.currentBase), MatchUtility.GetBasePos(runner.currentBase + 1));   //베이스간 길이
        float runnerPerNextDist = Vector3.Distance(runner.player.model.GetPosition(), MatchUtility.GetBasePos(runner.currentBase + 1));    //활사 내에서 다음 베이스까지의 거리
        // A runner already close to the next base keeps going. Example: with a base gap of 20 and
        // a table ratio of 0.25, a runner within 5 of the next base is not sent back.
        if (basePerDist * RunnerMotionConstTBL.GetData(RunnerMotionConstType.NotDecisionReturnRunDistPer) > runnerPerNextDist)
        {
            return false;
        }

        // With two outs in the game info, a runner whose target is still only one past its start
        // is not turned back.
        if (gameMgr.gameInfo.outCount == 2)
        {
            if ((int)runner.targetBase == (int)runner.startBase + 1)
            {
                return false;
            }
        }

        #endregion
        
        // The race is judged on the base after currentBase, not on targetBase, so it covers only
        // the leg the runner is on now.
        BaseType currentTargetBase = runner.currentBase + 1;
        float deffenseExpectMoveTime = gameMgr.defenseCoreMgr.TIME_EXPECT_MANAGER.GetExpectTimeFromNow((int)currentTargetBase
                                                                                                       , false);
        float runnerExpectRunTime = CalcExpectedRunTime(runner,
                                                        runner.player.model.GetPosition(),
                                                        MatchUtility.GetBasePos(currentTargetBase));

        // If the defense can get there first, three things happen in order: the runner is
        // retargeted to its current base, the manager records that change, and the runner ahead is
        // forced back to the same base.
        if (deffenseExpectMoveTime < runnerExpectRunTime)
        {
            runner.SetTargetBase(runner.currentBase, false);
            runnerAIMgr.SetChangeToBase(runner.player.playerRole, true, runner.currentBase, BaseType.None);
            runnerAIMgr.ForceBackRun_PrevRunner(runner.player.playerRole, runner.currentBase);
        }

        return true;
    }
    #endregion

    #endregion


    #region 러너 수동 투구시 우선순위 선정을 위한 AI함수

    /// <summary>
    /// Returns nothing. Both branches act by changing runner state and, in network games, by
    /// sending the change to the opponent.
    /// </summary>
    public void IsEnableRunManual(BaseType targetBase, bool isAdvance) 
    {
        if (isAdvance)
        {
            Verify_Advance(targetBase);
        }
        else
        {
            Verify_Return(targetBase);
        }
    }

    /// <summary>
    /// targetBase is the base to return to, so the runner sought is the one heading for the base
    /// after it. inputDirection is the run direction that runner must have for the return to apply.
    /// Any other base leaves it None.
    /// </summary>
    void Verify_Return(BaseType targetBase)
    {
        BaseType onBaseIndex = targetBase + 1;
        E_PLAYER_POSITION runnerPosition = runnerAIMgr.GetRunnerAheadToBase(onBaseIndex);
        RunnerAI runner = runnerAIMgr.GetRunner(runnerPosition);
        runDirection inputDirection = runDirection.None;
        switch (targetBase)
        {
        case BaseType.Base_1: inputDirection = runDirection.RunTo2B; break;
        case BaseType.Base_2: inputDirection = runDirection.RunTo3B; break;
        case BaseType.Base_3: inputDirection = runDirection.RunToH; break;
        }

        if (runner != null)
        {
            // A return is refused once the runner is too near the next base. With isAdvance false,
            // IsEnableRunCheckDistance passes only when the distance exceeds ReturnInputLength.
            if (!IsEnableRunCheckDistance(runner, false))
            { 
                return; 
            }

            if (runner.isOut)
            {  
                return; 
            }

            if (runner.runState == inputDirection)
            {
                switch (runner.currState)
                {
                // A halfway runner just switches to its returning state. A running or stopped
                // runner must first pass the backward base check before it is sent back.
                case runnerState.halfway: runner.SetRunnerState(runnerState.halfway_return); SendChangeToBase(runner); return;
                case runnerState.run:
                case runnerState.movestop:
                    {
                        if (IsEnableRun2TargetBase(runnerPosition, targetBase, false))
                        {
                            runnerAIMgr.SetBaseRun(runnerPosition, targetBase, runner_reach.none);
                            SendChangeToBase(runner);
                            return;
                        }
                    }
                    break;
                }
            }
        }

        // 앞에 주자가 아웃이거나, 해당 주자가 리턴이 불가능하고, 최소 자신은 주자인 경우,
        //  - 선행 주자가 오버런 주루를 하고 있어 발이 묶인 케이스
        runner = runnerAIMgr.GetNextBasePlayer(targetBase);
        // Reached whenever no return was applied above. The runner found by GetNextBasePlayer for
        // targetBase, if there is one and it is not out, gets targetBase as its next base.
        if (runner != null)
        {
            if (!runner.isOut)
            {
                runner.SetNextBase(targetBase);
            }
        }
    }

    /// <summary>
    /// The runner considered is the one heading to the base before targetBase, or else the one
    /// standing on it. condition1 means still running toward that base, and condition2 means
    /// already on it.
    /// </summary>
    void Verify_Advance(BaseType targetBase)
    {
        BaseType onBaseIndex = targetBase - 1;

        E_PLAYER_POSITION runnerPosition = runnerAIMgr.GetRunnerAheadToBase(onBaseIndex);
        if (runnerPosition == E_PLAYER_POSITION.ePP_NONE)
        {
            runnerPosition = runnerAIMgr.GetOnBaseRunner(onBaseIndex);
        }

        runDirection condition1 = runDirection.None; runDirection condition2 = runDirection.None;
        switch (targetBase)
        {
        case BaseType.Base_2: condition1 = runDirection.RunTo1B; condition2 = runDirection.OnBase1B; break;
        case BaseType.Base_3: condition1 = runDirection.RunTo2B; condition2 = runDirection.OnBase2B; break;
        case BaseType.Base_H: condition1 = runDirection.RunTo3B; condition2 = runDirection.OnBase3B; break;
        }

        RunnerAI runner = runnerAIMgr.GetRunner(runnerPosition);
        if (runner != null)
        {
            // Runners that are out, not allowed to run, held by a catch, or already on home ignore
            // the advance command.
            if (runner.isOut) { return; }
            if (!runner.isEnableRun) { return; }
            if (runner.isCatchHold) { return; }
            if (runner.runState == runDirection.OnBaseH) { return; }

            bool passCondition1 = false;
            bool runningRunner = false;
            // A runner still on the way must be within Advance_Input_Length of its next base to
            // accept the command. A runner already on the base passes with no distance check.
            if (runner.runState == condition1 && runner.currState == runnerState.run)
            {
                //러너가 다음 베이스로 갱신할 것인지에 대한 실패 판정
                runningRunner = true;
                passCondition1 = IsEnableRunCheckDistance(runner, true);
                if (!passCondition1)
                { 
                    return; 
                }
            }

            if (runner.runState == condition2)
            {
                passCondition1 = true;
            }

            // runningRunner becomes the overrun flag. Only a runner already moving may advance to
            // a base whose incoming runner has the same target, and then only if that runner can
            // itself go on.
            if (passCondition1 && IsEnableRun2TargetBase(runnerPosition, targetBase, bOverrunCheck: runningRunner))
            {
                runnerAIMgr.SetBaseRun(runnerPosition, targetBase, runner_reach.none);
                SendChangeToBase(runner);
            }
        }
    }

    // 네트워크 게임 : 유저가 바꾼 주자의 목표루를 상대에게 보냄
    void SendChangeToBase(RunnerAI runner)
    {
        // Only network games send the change. The message carries the role, the new run direction
        // and the current base.
        if (gameMgr.isNetworkGame)
            Instance.matchProtocol.OnSend_N_MATCH_ATTACKER_CHANGE_TOBASE(runner.player.playerRole, runner.runState, runner.currentBase);
    }
    #endregion
    #region 주루사 판단 AI
    /// <summary>
    /// Decides whether an AI runner tries to steal. The runner's time is the run to the next base
    /// plus a judgement delay. The defense time is pitch delivery plus the catcher's throw, throw
    /// motion and tag timing. Their difference sets a timing rank, which combines with the count,
    /// score and base state to choose table rows whose try chance is rolled.
    /// </summary>
    public bool IsEnableStealAI(E_PLAYER_POSITION position) 
    {
        RunnerAI runner = runnerAIMgr.GetRunner(position);
        if (runner == null) { return false; }

        float runnerExpectRunTime = 0f;
        float catcherExpectTime = 0f;
        float throwSpeed = 0f;
        int throwType;

        runnerExpectRunTime = CalcExpectedRunTime(runner, runner.player.model.GetPosition(), MatchUtility.GetBasePos(runner.currentBase + 1));
        runnerExpectRunTime += DefaultRunnerConstTBL.GetData(DefaultRunnerConstType.Steal_Judgement_Delay);       //러너의 예상 주루 타이밍

        Match.Player pitcher = gameMgr.playerMgr.pitcher; //투수의 첫공타입확인 후 투구 시간 구함
        if (pitcher != null)
        {
            throwType = pitcher.playerAttribute.GetFirstPitchTID();
            // Pitch time is the pitcher throw animation length plus 1.1 times the velocity result
            // for the first pitch type. With no pitcher, both parts stay zero.
            throwSpeed = MatchUtility.GetPlayerAnimationPlayTime(E_PLAYER_POSITION.ePP_P, "P_throw_1");
            throwSpeed += gameMgr.aiPlayerFunc.CalcVelocity(throwType, gameMgr.gameInfo.ballSpeedRatio) * 1.1f;
        }

        #region 포수 원점 도착시간 계산
        Match.Player catcher = gameMgr.playerMgr.GetPlayer(E_PLAYER_POSITION.ePP_C);
        if (catcher != null)
        {
            // The throw is timed from the catcher's footstep position to the base after startBase.
            // With no catcher, the catcher time stays zero.
            DThrowFunc.CalcThrowTime(catcher.dPlayer, catcher.dPlayer.FootStepPos, MatchUtility.GetBasePos(runner.startBase + 1), (int)(runner.startBase + 1), out catcherExpectTime, false);
            catcherExpectTime += DThrowFunc.CalcThrowMotionTime();
            catcherExpectTime += DefenseConst_No_TBL.Default_Tag_Timing;
        }
        #endregion

        float successMargin     = DefaultRunnerConstTBL.GetData(DefaultRunnerConstType.Steel_Success_Protage);
        int timingRank          = 0;    //타이밍 등급
        // Example with successMargin 0.2 and a defense total of 3.4: a runner time of 3.0 gives
        // -0.4 and rank 1; 3.3 gives -0.1 and rank 0; 3.8 gives 0.4 and rank 2. A difference of
        // exactly -0.2 counts as rank 1, and exactly +0.2 as rank 2.
        float diff_RunnerCatch  = (runnerExpectRunTime - (throwSpeed + catcherExpectTime));
        if (diff_RunnerCatch <= -successMargin)
        {
            timingRank = 1;  //take
        }
        else if (-successMargin < diff_RunnerCatch && diff_RunnerCatch < successMargin)
        {
            timingRank = 0;  //wait
        }
        else
        {
            timingRank = 2;  //cancel
        }

        int scoreCondition = 0;
        //점수 상황
        int myTeamOrOpponent = !runner.player.isHomeTeam ? gameMgr.gameInfo.awayScore - gameMgr.gameInfo.homeScore :
                                                           gameMgr.gameInfo.homeScore - gameMgr.gameInfo.awayScore;
        // myTeamOrOpponent is the runner's team lead, negative when trailing. A tie leaves
        // scoreCondition 0, trailing gives 2 and leading gives 1. Example: an away runner with
        // away 2 and home 5 gets -3 and condition 2.
        if (myTeamOrOpponent != 0)
        {
            scoreCondition = 0 >= myTeamOrOpponent ? 2 : 1;
        }

        // With two outs, three balls and two strikes, the score condition, the lead and the timing
        // rank are all replaced by -1 for the table lookups.
        if (gameMgr.gameInfo.outCount == 2 && gameMgr.gameInfo.ballCount == 3 && gameMgr.gameInfo.strikeCount == 2)
        {
            scoreCondition = -1;
            myTeamOrOpponent = -1;
            timingRank = -1;
        }

        AISituationData     aISituationData     = AISituationTBL.GetData(gameMgr.runnerAIMgr.GetBaseRunnerState(),
                                                                        gameMgr.gameInfo.outCount, 
                                                                        gameMgr.gameInfo.ballCount, 
                                                                        gameMgr.gameInfo.strikeCount, 
                                                                        scoreCondition, 
                                                                        myTeamOrOpponent);
        if (aISituationData != null)
        {
            AIRunnerConditionData aIRunnerConditionData = AIRunnerConditionTBL.GetData((int)runner.startBase, timingRank, aISituationData.id);
            if (aIRunnerConditionData != null)
            {
                // Lerp with t fixed at 1 returns stealTryMax, which is scaled to a percentage for
                // the roll; a value of 0.35 gives a 35 percent chance.
                bool playFlag = MatchUtility.CheckRandomPer100(Mathf.Lerp(aIRunnerConditionData.stealTryMin, aIRunnerConditionData.stealTryMax, 1) * 100);
                return playFlag;
            }
        }

        // If either table row is missing, no steal is tried.
        return false;
    }
    #endregion

    #region 리드 AI
    /// <summary>
    /// nBase is added to the batter's position value to choose the runner, so 1 picks the position
    /// right after the batter. The lead distance is the table constant plus the runner's lead
    /// attribute.
    /// </summary>
    public void SetAILeadPosition(int nBase) 
    {
        RunnerAI runner = gameMgr.runnerAIMgr.GetRunner((E_PLAYER_POSITION)((int)E_PLAYER_POSITION.ePP_BATTER + nBase));
        if (runner != null)
        {
            float leadOffDistance = DefaultRunnerConstTBL.GetData(DefaultRunnerConstType.BaseLeadOffDistance);
            float runnerLeadAttributeValue = runner.player.playerAttribute.GetAttrib(PlayerAttributeType.R_AddDist_Lead);
            float leadDistance = leadOffDistance + runnerLeadAttributeValue;
            runner.SetLeadPosition(leadDistance);
        }
    }
    #endregion

    #region 1루 귀루 AI
    /// <summary>
    /// Applies only during a steal. The runner's time back to startBase includes two delays, and
    /// the fielder's time to that base includes throw motion and tag timing. Only when the runner's
    /// return is slower does a random roll decide, with the base percentage plus an attribute
    /// bonus.
    /// </summary>
    public bool IsReverseReturnOnHold(RunnerAI runner, bool isSteal)
    {
        if (isSteal)
        {
            float reachRunnerTime = CalcExpectedRunTime(runner, runner.player.model.GetPosition(), MatchUtility.GetBasePos(runner.startBase));
            reachRunnerTime += DefaultRunnerConstTBL.GetData(DefaultRunnerConstType.Steal_ReverseReturn_Delay);
            reachRunnerTime += runner.player.playerAttribute.GetAttrib(PlayerAttributeType.R_AddStat_Steal_Return_Delay);

            float reachFielderTime = CalcExpectedDefenseTime(runner.startBase);
            reachFielderTime += DThrowFunc.CalcThrowMotionTime();
            reachFielderTime += DefenseConst_No_TBL.Default_Tag_Timing;

            if (reachRunnerTime > reachFielderTime)
            {
                float protage = DefaultRunnerConstTBL.GetData(DefaultRunnerConstType.Steal_ReverseReturn_Protage);
                float protageAddValue = runner.player.playerAttribute.GetAttrib(PlayerAttributeType.R_AddStat_Steal_Return_Protage);
                return MatchUtility.CheckRandomPer100(protage + protageAddValue);
            }
        }

        return false;
    }
    #endregion

    #region 서브함수
    public bool IsEnableRun2TargetBase(E_PLAYER_POSITION position, BaseType targetBase, bool bFoward = true, bool bOverrunCheck = false)
    {
        // Converts the role to a runner index and forwards. bFoward becomes the bAdvance flag of
        // the overload below.
        return IsEnableRun2TargetBase(ConvertType2Index(position), targetBase, bFoward, bOverrunCheck);
    }

    /// <summary>
    /// Checks whether a runner may head for targetBase, forward when bAdvance is true and backward
    /// otherwise. targetRunner is whoever is heading to targetBase, or else whoever stands on it. A
    /// missing runner gives true. A forward check that passes clears the runner's must-return flag.
    /// </summary>
    public bool IsEnableRun2TargetBase(runnerIndex index, BaseType targetBase, bool bAdvance = true, bool bOverrunCheck = false)
    {
        RunnerAI runner = runnerAIMgr.GetRunner(index);
        RunnerAI targetRunner = runnerAIMgr.GetRunner(runnerAIMgr.GetRunnerAheadToBase(targetBase));
        if (targetRunner == null)
        {
            targetRunner = runnerAIMgr.GetRunner(runnerAIMgr.GetOnBaseRunner(targetBase));
        }

        if (runner != null)
        {
            if (bAdvance)
            {
                // Going forward is refused during a pending steal delay, when the base is already
                // the runner's target, for a batter still awaiting judgement, when running is
                // disabled, or on a foul.
                if (runner.stealDelay > 0f)
                {
                    return false;
                }

                if (runner.targetBase == targetBase)
                {
                    return false;
                }

                if (index == runnerIndex.Batter &&  runner.isJudgeResultWait)
                {
                    return false;
                }    

                if (!runner.isEnableRun)
                {
                    return false;
                }

                if (gameMgr.gameInfo.isFoul)
                {
                    return false;
                }

                // An empty target base is always open going forward.
                if(targetRunner == null)
                {
                    runner.SetMustReturn(false);
                    return true;
                }

                // Below home, another runner heading for the same base with the same target
                // blocks, unless overrun checking is on and that runner can itself go on. A
                // position that yields no runner refuses. A target at or above home returns true
                // here.
                if (targetBase < BaseType.Base_H)
                {
                    var playerPosition = runnerAIMgr.GetRunnerAheadToBase(targetBase);
                    if (playerPosition != E_PLAYER_POSITION.ePP_NONE &&
                        playerPosition != runner.player.playerRole)
                    {
                        var playerRunner = runnerAIMgr.GetRunner(playerPosition);
                        if (playerRunner != null)
                        {
                            //베이스까지 목표가 같을경우에 오버런 주루시 뛰고 있는 주자 판단
                            if (playerRunner.targetBase == targetBase)
                            {
                                return bOverrunCheck && IsEnableRunAI(EnableRunCheck.not_reach_base_default, playerRunner);
                            }
                        }
                        else
                        {
                            return false;
                        }
                    }
                }
                else
                {
                    return true;
                }

                // Maps the base to its on-base direction by offset from Base_1. This relies on the
                // OnBase directions following the same order as the bases.
                runDirection targetDirection = runDirection.OnBase1B + ((int)targetBase - (int)BaseType.Base_1);
                if (targetRunner.runState == targetDirection)
                {
                    // If the occupant is settled on the base, only the batter heading for first is
                    // let through.
                    return index == runnerIndex.Batter && BaseType.Base_1 == targetBase;
                }

                if (targetRunner != null)
                {
                    // A runner advancing into a base whose occupant is returning to it is refused.
                    if (runner.runState == runDirection.RunTo2B && targetRunner.runState == runDirection.Return2B ||
                        runner.runState == runDirection.RunTo3B && targetRunner.runState == runDirection.Return3B)
                    {
                        return false;
                    }
                }
            }
            else
            {
                // Going back, a forced runner may return only if flagged must-return, and a
                // stealing runner never returns.
                if (runner.isForce && !runner.isMustReturn)
                {
                    return false;
                }

                if (runner.isSteal)
                {
                    return false;
                }

                // Another runner headed for targetBase blocks the return. The batter blocks only
                // once its judgement is settled.
                var playerPosition = runnerAIMgr.GetRunnerAheadToBase(targetBase);
                if (playerPosition == E_PLAYER_POSITION.ePP_BATTER)
                {
                    var batter = runnerAIMgr.GetRunner(runnerIndex.Batter);
                    if (batter != null && !batter.isJudgeResultWait)
                    {
                        return false;
                    }
                }
                else if (playerPosition != E_PLAYER_POSITION.ePP_NONE && 
                         playerPosition != runner.player.playerRole)
                {
                    return false;
                }

                // A base with no occupant, or an occupant who is out, is free to return to.
                if (targetRunner == null)
                {
                    return true;
                }

                if (targetRunner.isOut)
                {
                    return true;
                }

                if (runner.runState == targetRunner.runState)
                {
                    return false;
                }

                // The remaining refusals cover several conflicts: the occupant shares this
                // runner's direction; the occupant's target is this runner's base; the occupant,
                // still running, shares its current base; the occupant stands on this runner's
                // base; or the two form a mirrored return-and-run pair at 2B or 3B.
                runDirection runnerRunState = runDirection.OnBase1B + ((int)runner.currentBase - (int)BaseType.Base_1);
                if (targetRunner.currentBase >= targetRunner.targetBase)
                {
                    if(targetRunner.targetBase == runner.currentBase)
                    {
                        return false;
                    }
                }
                else
                {
                    if (targetRunner.currentBase == runner.currentBase)
                    {
                        return false;
                    }                    
                }

                if (runnerRunState == targetRunner.runState)
                {
                    return false;
                }

                if (runner.runState == runDirection.Return2B && targetRunner.runState == runDirection.RunTo2B ||
                    runner.runState == runDirection.Return3B && targetRunner.runState == runDirection.RunTo3B)
                {
                    return false;
                }
            }

            // Only forward checks that get this far clear the must-return flag.
            if (bAdvance)
            {
                runner.SetMustReturn(false);
            }
        }
        
        return true;
    }

    /// <summary>
    /// Confirms and reports a base reach. If the first hit-result check fails, the result is true
    /// with no report. It is false when the pitch result already settles the reach, which that
    /// check reports itself, and false at three outs.
    /// </summary>
    public bool IsValidBaseReach(RunnerAI runner)
    {
        if (runner == null)
        {
            return false;
        }

        if (IsValidBaseReach_HitResult(runner, true))
        {
            if (IsValidBaseReach_HitResult(runner, false))
            {
                return false;
            }

            int outCountMax = gameMgr.gameInfo.outCount;
            if (outCountMax >= 3)
            {
                return false;
            }

            switch (runner.player.playerRole)
            {
            case E_PLAYER_POSITION.ePP_BATTER:
            {
                // A batter's settled reach releases runners held at home waiting on it. Each
                // waiting slot from 3B down to 1B that is on OnBaseH and still scores is scored,
                // reported and cleared. The report is made while the direction reads RunToH, and
                // the direction is then restored to OnBaseH.
                if (runner.isJudgeResultWait == false && runner.isBaseReach)
                {
                    gameMgr.OnJudgeReport(AI_REPORT.eAR_ATTACKER_BASE_REACH, runner.player);
                    for (runnerIndex index = runnerIndex.Runner3B; index >= runnerIndex.Runner1B; --index)
                    {
                        RunnerAI prevRunner = runnerAIMgr.GetRunner(runnerAIMgr.GetJudgewaitScoreRunner((int)index));
                        if (prevRunner != null && prevRunner.runState == runDirection.OnBaseH && IsValidScore(prevRunner))
                        {
                            prevRunner.SetRunDirection(runDirection.RunToH);
                            prevRunner.SetScore(true);
                            runnerAIMgr.ResetJudgewaitScoreRunner((int)index);
                            gameMgr.OnJudgeReport(AI_REPORT.eAR_ATTACKER_BASE_REACH, prevRunner.player);
                            prevRunner.SetRunDirection(runDirection.OnBaseH);
                        }
                    }
                }
                break;
            }
            case E_PLAYER_POSITION.ePP_RUNNER_1B:
            case E_PLAYER_POSITION.ePP_RUNNER_2B:
            case E_PLAYER_POSITION.ePP_RUNNER_3B:
                {
                    #region 주자 보완코드
                    //타자주자가 아웃이거나 타격완료인데 주자가 아직 반응이 없을 경우
                    RunnerAI batter = runnerAIMgr.GetRunner(runnerIndex.Batter);
                    // A runner at home scores once the batter is out or has a settled reach. While
                    // the batter is still undecided, that runner is marked not scored and queued
                    // as a judge-wait score runner instead of being reported. A runner short of
                    // home is reported at once.
                    if (batter != null)
                    {
                        bool bJudge = false;
                        if (batter.isOut)
                        {
                            bJudge = true;
                            if (runner.currentBase >= BaseType.Base_H)
                            {
                                if (IsValidScore(runner))
                                {
                                    runner.SetScore(true);
                                }
                            }
                        }
                        else
                        if (batter.isBaseReach)
                        {
                            if (batter.isJudgeResultWait == false)
                            {
                                bJudge = true;
                                if (runner.currentBase >= BaseType.Base_H)
                                {
                                    if (IsValidScore(runner))
                                    {
                                        runner.SetScore(true);
                                    }
                                }
                            }
                        }
                        else
                        {
                            if (runner.currentBase >= BaseType.Base_H)
                            {
                                if (IsValidScore(runner))
                                {
                                    runner.SetScore(false);
                                    runnerAIMgr.SetJudgewaitScoreRunner(runner.player.playerRole);
                                }
                            }
                            else
                            {
                                bJudge = true;
                            }
                        }

                        if (bJudge)
                        {
                            gameMgr.OnJudgeReport(AI_REPORT.eAR_ATTACKER_BASE_REACH, runner.player);
                        }
                    }
                    #endregion

                    break;
                }
            }
        }
        return true;
    }

    /// <summary>
    /// With isBallDead true it asks whether reach checking applies at all. With false it asks
    /// whether the pitch result alone settles it: a forced runner on a walk, or no result, a strike
    /// or a ball without a wild pitch. Only the last group is reported here.
    /// </summary>
    public bool IsValidBaseReach_HitResult(RunnerAI runner, bool isBallDead)
    {
        if (runner == null)
        {
            return false;
        }

        var hitResult = gameMgr.gameInfo.hitResult;
        if (isBallDead)
        {
            if (runner.isOut || hitResult == HitResult.Homerun || hitResult == HitResult.GroundDouble || hitResult == HitResult.HitByPitch)
            {
                return false;
            }
            return true;
        }
        else
        {
            if (hitResult == HitResult.Balls && runner.isForce)
            {
                return true;
            }
            else
            if (hitResult == HitResult.None || hitResult == HitResult.Strike || hitResult == HitResult.Ball)
            {
                if (!gameMgr.gameInfo.wildPitch)
                {
                    gameMgr.OnJudgeReport(AI_REPORT.eAR_ATTACKER_BASE_REACH, runner.player);
                    return true;
                }
            }
            return false;
        }
    }

    public bool IsValidScore(RunnerAI targetRunner)
    {
        // A run counts only with fewer than three outs, a runner at or past home who is not out,
        // and IsWorkOff(false) false.
        return gameMgr.gameInfo.outCount < 3 && (int)targetRunner.currentBase >= (int)BaseType.Base_H &&
               !targetRunner.isOut && !runnerAIMgr.gameState.IsWorkOff(false);
    }

    /// <summary>
    /// A force out cancels scoring for every runner slot, batter included. position is not read,
    /// and a non-force out changes nothing.
    /// </summary>
    public void Verify_NotScore_OnRunnerOut(E_PLAYER_POSITION position, bool isForce)
    {
        if (isForce)
        {
            for (runnerIndex index = runnerIndex.Batter; index < runnerIndex.Total; ++index)
            {
                RunnerAI runner = runnerAIMgr.GetRunner(index);
                if (runner != null)
                {
                    runner.SetScore(false);
                }
            }
        }
    }

    /// <summary>
    /// Releases every queued judge-wait runner. Each one's direction is switched from its OnBase
    /// form to the matching RunTo form for the report and then restored. A runner queued at home is
    /// also scored.
    /// </summary>
    public void Verify_CompleteRunner()
    {
        for (runnerIndex index = runnerIndex.Runner1B; index < runnerIndex.Total; ++index)
        {
            RunnerAI runner = runnerAIMgr.GetRunner(runnerAIMgr.GetJudgewaitScoreRunner((int)index));
            if (runner != null)
            {
                var prevDirection = runner.runState;
                var nextDirection = prevDirection;
                switch (runner.runState)
                {
                    case runDirection.OnBase1B: nextDirection = runDirection.RunTo1B; break;
                    case runDirection.OnBase2B: nextDirection = runDirection.RunTo2B; break;
                    case runDirection.OnBase3B: nextDirection = runDirection.RunTo3B; break;
                    case runDirection.OnBaseH: nextDirection = runDirection.RunToH; runner.SetScore(true); break;
                }

                runner.SetRunDirection(nextDirection);
                runnerAIMgr.ResetJudgewaitScoreRunner((int)index);
                gameMgr.OnJudgeReport(AI_REPORT.eAR_ATTACKER_BASE_REACH, runner.player);
                runner.SetRunDirection(prevDirection);
            }
        }
    }

    /// <summary>
    /// A trailing steal flag and its delay are cleared when the base being stolen is occupied and
    /// the runner on it is not stealing. The 2B-to-3B case runs first, so a steal cleared there
    /// also clears the 1B-to-2B steal behind it.
    /// </summary>
    public void Verify_StealState()
    {
        if (gameMgr.gameInfo.stealInfo.steal2Bto3B && runnerAIMgr.GetRunner(E_PLAYER_POSITION.ePP_RUNNER_3B) != null)
        {
            if (!gameMgr.gameInfo.stealInfo.steal3BtoHome)
            {
                gameMgr.gameInfo.stealInfo.steal2Bto3B = false;
                gameMgr.gameInfo.stealInfo.stealDelayTime2Bto3B = 0f;
            }
        }

        if (gameMgr.gameInfo.stealInfo.steal1Bto2B && runnerAIMgr.GetRunner(E_PLAYER_POSITION.ePP_RUNNER_2B) != null)
        {
            if (!gameMgr.gameInfo.stealInfo.steal2Bto3B)
            {
                gameMgr.gameInfo.stealInfo.steal1Bto2B = false;
                gameMgr.gameInfo.stealInfo.stealDelayTime1Bto2B = 0f;
            }
        }
    }

    public bool IsEnableRunCheckDistance(RunnerAI runner, bool isAdvance)
    {
        // Distance is measured to the base after currentBase. A return needs more than
        // ReturnInputLength, and an advance needs less than Advance_Input_Length. Example: with a
        // return length of 5, a runner 7 away may return but one 3 away may not.
        float distance = Vector3.Distance(runner.player.model.GetPosition(), MatchUtility.GetBasePos(runner.currentBase + 1));
        float stdDistance = !isAdvance ? DefaultRunnerConstTBL.GetData(DefaultRunnerConstType.ReturnInputLength) :
                                          DefaultRunnerConstTBL.GetData(DefaultRunnerConstType.Advance_Input_Length);
        return !isAdvance ? stdDistance < distance : stdDistance > distance;
    }

    public bool IsEnableUseAI(bool isHitBallState = false, bool isHalfWayState = false)
    {
        // In network games, a hit-ball state always allows AI and a halfway state never does.
        // Otherwise only an AI team that is not under control qualifies. Offline, either an AI
        // team or automatic base running is enough.
        if(gameMgr.isNetworkGame) 
        {
            if (isHitBallState)
            {
                return true;
            }

            if(isHalfWayState)
            {
                return false;
            }

            return gameMgr.attackTeam.isAI && !gameMgr.attackTeam.isControl;
        } 
        else
        {
            return gameMgr.attackTeam.isAI || gameMgr.attackTeam.autoBaseRun;
        }
    }

    public bool IsEnableOverrun_HitBallType()
    {
        // Two outs always allow an overrun. Soft hits allow it. Hard flies and hard grounders
        // allow it only while the ball is uncaught or the ball physics reports an impact. Any
        // other type refuses.
        if (gameMgr.gameInfo.outCount == 2)
        {
            return true;
        }

        switch (runnerAIMgr.hitBallType)
        {
        case HITBALL_CATCH_TYPE.InfieldGroundHit:
        case HITBALL_CATCH_TYPE.OutfieldHit_Short:
        case HITBALL_CATCH_TYPE.OutfieldHit_Long:
            {
                return true;
            }
        case HITBALL_CATCH_TYPE.HardOutfieldFly:
        case HITBALL_CATCH_TYPE.HardInfieldFly:
        case HITBALL_CATCH_TYPE.HardInfieldGround:
            {
                return !runnerAIMgr.isCatch || gameMgr.ballMgr.ballPhysics.IsImpacted();
            }
        }

        return false;
    }

    public void RefreshForcePlayer()
    {
        // Rebuilds force flags from the base state at the start of a play. The batter and 1B are
        // always forced, 2B only with first and second or loaded bases, and 3B only with loaded
        // bases.
        var baseState = runnerAIMgr.GetBaseRunnerState();
        bool[] force = new bool[(int)runnerIndex.Total];
        Array.Clear(force, 0, (int)runnerIndex.Total);
        force[(int)runnerIndex.Batter] = true;  //타자
        force[(int)runnerIndex.Runner1B] = true;  //1루

        if (baseState == BaseRunnerState.Base1B2B || baseState == BaseRunnerState.BaseFull)
        {
            force[(int)runnerIndex.Runner2B] = true; //2루
        }

        if (baseState == BaseRunnerState.BaseFull)
        {
            force[(int)runnerIndex.Runner3B] = true; //3루
        }

        for (runnerIndex index = runnerIndex.Batter; index < runnerIndex.Total; ++index)
        {
            RunnerAI runner = runnerAIMgr.GetRunner(index);
            if (runner != null)
            {
                runner.SetForce(force[(int)index]);
            }
        }
    }

    /// <summary>
    /// Updates one runner's force flags during play. On an out, if that runner was forced, earlier
    /// slots already out lose force, and every later slot loses force. Otherwise the runner loses
    /// force when any earlier slot is empty or out, when it is not advancing, or when it is
    /// stealing. In every other case it is forced exactly when its target is one past its start.
    /// </summary>
    public void RefreshForcePlayer_InPlay(E_PLAYER_POSITION targetPosition, bool isOut = false)
    {
        runnerIndex index = ConvertType2Index(targetPosition);
        RunnerAI runner = runnerAIMgr.GetRunner(index);
        if (runner == null)
        {
            return;
        }

        if (isOut)
        {
            if (runner.isForce)
            {
                for (runnerIndex i = runnerIndex.Batter; i < index; ++i)
                {
                    RunnerAI nextRunner = runnerAIMgr.GetRunner(i);
                    if (nextRunner != null)
                    {
                        if (nextRunner.isOut)
                        {
                            nextRunner.SetForce(false);
                        }
                    }
                }
            }

            for (runnerIndex i = index + 1; i < runnerIndex.Total; ++i)
            {
                RunnerAI nextRunner = runnerAIMgr.GetRunner(i);
                if (nextRunner != null)
                {
                    nextRunner.SetForce(false);
                }
            }
        }
        else
        {
            if (index != runnerIndex.Batter)
            {
                for (runnerIndex i = runnerIndex.Batter; i < index; ++i)
                {
                    RunnerAI prevRunner = runnerAIMgr.GetRunner(i);
                    if (prevRunner == null)
                    {
                        runner.SetForce(false);
                        return;
                    }

                    if (prevRunner.isOut)
                    {
                        runner.SetForce(false);
                        return;
                    }
                }
            }

            if (runner.isAdvance == false)
            {
                runner.SetForce(false);
                return;
            }

            if (runner.isSteal == false)
            {
                runner.SetForce(runner.targetBase == runner.startBase + 1);
            }
            else
            {
                runner.SetForce(false);
            }
        }
    }
    #endregion

    #region 계산식


    // 러너 타입에 따라 어디까지 남은 거리에 대한 주루 예상 시간 계산 함수
    public float CalcExpectedRunTime(RunnerAI runner, Vector3 startPos, Vector3 endPos, bool isNextBase = false, bool basereach = false)
    {
        // A straight mover gets distance over speed, so 18 units at speed 6 gives 3. A curved
        // mover ignores the given positions. It uses the outfield path time from startBase to
        // currentBase for a next-base leg, or its remaining move time otherwise. The result is -1
        // for a null runner or a missing path.
        if (runner != null)
        {
            // playIdx is 1 only when isNextBase is set without basereach, and 0 otherwise. It is
            // passed to CalcRunnerSpeed.
            int playIdx = 0;
            if (isNextBase && !basereach)
            {
                ++playIdx;
                if (playIdx > 3)
                {
                    playIdx = 3;
                }
            }
            float speed = CalcRunnerSpeed(runner, isNextBase, playIdx);
            if (runner.curvedMove)
            {
                if (isNextBase)
                {
                    RunPathData path = runner.runPath.GetPath(runPathType.OutField, (int)runner.startBase, (int)runner.currentBase);
                    if (path != null)
                    {
                        return path.reachTime;
                    }
                }
                else
                {
                    return runner.moveRemainTime;
                }
            }
            else
            {
                float moverDist = Vector3.Distance(startPos, endPos);
                return moverDist / speed;
            }
        }
        return -1f;
    }

    /// <summary>
    /// A positive result is how many seconds earlier the runner arrives than the defense. A runner
    /// off its start base is timed to the base after currentBase. One still at startBase uses its
    /// remaining move time against the defense time to its current base.
    /// </summary>
    public float CalcExpectedReachTime2Throw(RunnerAI runner)
    {
        if (runner == null)
        {
            return 0f;
        }

        float reachRunnerTime = 0f;
        float reachFielderTime = 0f;
        if (runner.startBase != runner.currentBase)
        {
            reachRunnerTime = CalcExpectedRunTime(runner, runner.player.model.GetPosition(), MatchUtility.GetBasePos(runner.currentBase + 1), false, false);
            reachFielderTime = CalcExpectedDefenseTime(runner.currentBase + 1);
        }
        else
        {
            reachRunnerTime = runner.moveRemainTime;
            reachFielderTime = CalcExpectedDefenseTime(runner.currentBase);
        }

        return reachFielderTime - reachRunnerTime;
    }

    public float CalcExpectedDefenseTime(BaseType targetBase)
    {
        return gameMgr.defenseCoreMgr.TIME_EXPECT_MANAGER.GetExpectTimeFromNow((int)targetBase, false);
    }

    /// <summary>
    /// Returns the point on the line from startBase toward targetBase at the table distance plus
    /// the halfway attribute. Example: from the origin toward (10,0,0) with 3 plus 0.5, the result
    /// is (3.5,0,0). Equal bases normalize to zero and return the start.
    /// </summary>
    public Vector3 CalcHalfwayPosition(RunnerAI runner)
    {
        if (runner == null)
        {
            return Vector3.zero;
        }

        Vector3 startPos = MatchUtility.GetBasePos(runner.startBase);
        Vector3 endPos = MatchUtility.GetBasePos(runner.targetBase);
        Vector3 toward = endPos - startPos;
        toward.Normalize();

        float distanceBaseLength        = DefaultRunnerConstTBL.GetData(DefaultRunnerConstType.BaseAdvCheckDistanceFlyBall);
        float distanceLeadAttrValue     = runner.player.playerAttribute.GetAttrib(PlayerAttributeType.R_AddDist_Halfway);
        return startPos + toward * (distanceBaseLength + distanceLeadAttrValue);
    }

    public float CalcRunnerSpeed(RunnerAI runner, bool bRun, int expectedIndex = -1)
    {
        if (runner == null)
        {
            return 0f;
        }

        // Speed is the default speed attribute plus the normal run attribute, multiplied by 1. The
        // other parameters do not change the result.
        float defaultSpeed = runner.player.playerAttribute.GetAttrib(PlayerAttributeType.R_Default_Speed);
        float playAttrValue = runner.player.playerAttribute.GetAttrib(GetRunType());
        float playCorrectValue = 1f;
        float speed = (defaultSpeed + playAttrValue) * playCorrectValue;
        return speed;
    }

    /// <summary>
    /// Converts distance to time at the runner's speed; -1 means a null runner.
    /// CalcRunningTime2Distance below is the inverse.
    /// </summary>
    public float CalcRunningTime(RunnerAI runner, float distance)
    {
        if (runner == null)
        {
            return -1f;
        }

        float speed = CalcRunnerSpeed(runner, true);
        float time = distance / speed;
        return time;
    }

    public float CalcRunningTime2Distance(RunnerAI runner, float time)
    {
        if (runner == null)
        {
            return -1f;
        }

        float speed = CalcRunnerSpeed(runner, true);
        float distance = speed * time;
        return distance;
    }

    /// <summary>
    /// The batter maps to index 0 and each later position to its offset from the batter. NONE gives
    /// Destroy, and anything outside batter through 3B gives IndexError.
    /// </summary>
    public runnerIndex ConvertType2Index(E_PLAYER_POSITION ePosition)
    {
        if (ePosition == E_PLAYER_POSITION.ePP_NONE)
        {
            return runnerIndex.Destroy;
        }

        if (ePosition < E_PLAYER_POSITION.ePP_BATTER || E_PLAYER_POSITION.ePP_RUNNER_3B < ePosition)
        {
            return runnerIndex.IndexError;
        }

        return (runnerIndex)((int)ePosition - (int)E_PLAYER_POSITION.ePP_BATTER);
    }

    /// <summary>
    /// isAdvance is true when checkBase lies beyond currentBase. isTurn marks a reversal: a forward
    /// state with checkBase not ahead, or a returning state with checkBase ahead. Other states
    /// leave isTurn false, and the method always returns true.
    /// </summary>
    public bool IsAdvancedRun(RunnerAI runner, BaseType checkBase, out bool isTurn, out bool isAdvance)
    {
        isAdvance   = (int)runner.currentBase < (int)checkBase;
        isTurn      = false;
        switch (runner.runState)
        {
        case runDirection.RunTo1B:
        case runDirection.RunTo2B:
        case runDirection.RunTo3B:
        case runDirection.RunToH:
        case runDirection.OnBatterBox:
            {
                isTurn = !isAdvance;
            }
            break;
        case runDirection.Return1B:
        case runDirection.Return2B:
        case runDirection.Return3B:
            {
                isTurn = isAdvance;
            }
            break;
        }

        return true;
    }

    /// <summary>
    /// Always the normal run attribute, used both for speed and for the time bonuses in the run
    /// checks.
    /// </summary>
    public PlayerAttributeType GetRunType()
    {
        return PlayerAttributeType.R_AddRun_Normal;
    }

    #endregion
}
