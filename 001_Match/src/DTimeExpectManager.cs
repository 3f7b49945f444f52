/*
 * Predicts, for each base and the relay spot, how soon the defense can get the ball there, and
 * picks which target to make the play on. ExpectTime fills TimeExpectPerBase from the current ball
 * holder's state. It walks from the relay slot down to first, so relay timings exist before
 * outfield throws reuse them. SelectBestDefense_Situation and SelectBestDefense_General then
 * compare each slot's time from now with CoreManager.GetRunnerRemainTime for the runner heading
 * there, and return the slot to act on, or null. SetupDouble carries state between successive
 * Situation calls, and Reset clears the slots and flags between plays.
 */
using Match;
using System;
using UnityEngine;
using soldenia.rs.tbl;
using tbl = soldenia.rs.tbl;

public class DTimeExpectManager
{
    /// <summary>
    /// Supplies the clock (CurTime), game state, runner timings and the catch and throw
    /// sub-managers; if it or its game manager is null, both selectors return null.
    /// </summary>
    private DCoreManager CoreManager;

    /// <summary>
    /// One entry per defensive target, indexed by casting DEFENSE_ACTION_BASE to int. The
    /// constructor allocates slots 1 through 6 only, so slot 0 stays null. Slot 4 is read as home
    /// plate, matching GetRunnerRemainTime(BaseH) in the checks below.
    /// </summary>
    public DBaseDefenseTimeInfo[] TimeExpectPerBase = new DBaseDefenseTimeInfo[7];

    /// <summary>
    /// Set only by SelectBestDefense_General; the situational returns in
    /// SelectBestDefense_Situation leave it at None.
    /// </summary>
    public DEFENSE_ACTION_BASE BestDefense;

    /// <summary>
    /// Stays float.MaxValue until ExpectTime runs. ExpectTime sets it to CurTime and may push it
    /// forward to the holder's state end time while filling slots.
    /// </summary>
    public float StartTime;

    /// <summary>
    /// True after a situational call returned a lead base for a possible_46 or possible_64 play;
    /// the next call consumes it and tries the throw on to first.
    /// </summary>
    private bool SetupDouble;

    public DTimeExpectManager(DCoreManager cm)
    {
        this.CoreManager = cm;
        // Starts at 1, matching the readers, none of which touch slot 0.
        for (int i = 1; i < 7; i++)
        {
            this.TimeExpectPerBase[i] = new DBaseDefenseTimeInfo();
        }

        this.StartTime = float.MaxValue;
    }

    /// <summary>
    /// Call between plays. It re-initializes every allocated slot and clears the chosen base and
    /// the SetupDouble carry-over, so the next selection starts fresh.
    /// </summary>
    public void Reset()
    {
        for (int i = 1; i < 7; i++)
        {
            this.TimeExpectPerBase[i].Init();
        }

        this.StartTime = float.MaxValue;
        this.BestDefense = DEFENSE_ACTION_BASE.None;
        SetupDouble = false;
    }

    public void Update(float CurTime)
    {
    }

    /// <summary>
    /// Checks special plays before the general choice. With userControl it first tries a tag at the
    /// base the user is heading to. Then, unless StealOrHoldOrWildPitch is set, it tries a two-out
    /// throw to first, the follow-up of an earlier setup throw, and the lead-runner-then-first
    /// plays. Each check compares the slot's reach time from now with the runner's remaining time.
    /// If none applies, it defers to SelectBestDefense_General.
    /// </summary>
    public DBaseDefenseTimeInfo SelectBestDefense_Situation(bool userControl, DEFENSE_ACTION_BASE arriveBase)
    {
        this.BestDefense = DEFENSE_ACTION_BASE.None;
        if (this.CoreManager == null || this.CoreManager.gameMgr == null || this.CoreManager.gameMgr.runnerAIMgr == null)
        {
            return null;
        }

        int outCount = this.CoreManager.gameMgr.gameInfo.outCount;
        // With three or more outs, no play is chosen.
        if (outCount >= 3)
        {
            return null;
        }
        
        if (userControl)
        {
            // Only Base1 through BaseH qualify. The slot must have been planned as a Tag, and the
            // runner ahead of it must be neither forced, out, scored nor already safe.
            if (arriveBase >= DEFENSE_ACTION_BASE.Base1 && arriveBase <= DEFENSE_ACTION_BASE.BaseH)
            {
                RunnerAI baseAheadRunner = DCoreFunc.GetBaseAheadRunner(CoreManager.gameMgr, arriveBase);
                
                if (baseAheadRunner != null && !baseAheadRunner.isOut && !baseAheadRunner.isScore
                    && !baseAheadRunner.isBaseReach && !baseAheadRunner.isForce
                    && this.TimeExpectPerBase[(int)arriveBase].Type == DEFENSE_STATE_TYPE.Tag)
                {
                    float runnerRemainTime = this.CoreManager.GetRunnerRemainTime(arriveBase);
                    float reachTimeFromNow = this.TimeExpectPerBase[(int)arriveBase].GetReachTimeFromNow(this.CoreManager.CurTime, baseAheadRunner.isForce);
                    // A clear win and a near win within Defense_Tight_Margin both return the slot.
                    // Example: with reach 2.2 s, runner 2.0 s and a margin of 0.3, 2.2 - 0.3 = 1.9
                    // < 2.0, so the slot is still returned.
                    if (reachTimeFromNow < runnerRemainTime)
                    {
                        return this.TimeExpectPerBase[(int)arriveBase];
                    }
                    else if (reachTimeFromNow - DDefine.Defense_Tight_Margin < runnerRemainTime)
                    {
                        return this.TimeExpectPerBase[(int)arriveBase];
                    }
                }
            }
        }

        // The runners ahead of each base are fetched once and shared by the checks below:
        // baseAheadRunner2 is heading home, baseAheadRunner4 to second, and baseAheadRunner5 to
        // first.
        RunnerAI baseAheadRunner2 = DCoreFunc.GetBaseAheadRunner(this.CoreManager.gameMgr, DEFENSE_ACTION_BASE.BaseH);
        RunnerAI baseAheadRunner3 = DCoreFunc.GetBaseAheadRunner(this.CoreManager.gameMgr, DEFENSE_ACTION_BASE.Base3);
        RunnerAI baseAheadRunner4 = DCoreFunc.GetBaseAheadRunner(this.CoreManager.gameMgr, DEFENSE_ACTION_BASE.Base2);
        RunnerAI baseAheadRunner5 = DCoreFunc.GetBaseAheadRunner(this.CoreManager.gameMgr, DEFENSE_ACTION_BASE.Base1);

        // 도루, 견제, 폭투 상황 검토
        if (!this.CoreManager.StealOrHoldOrWildPitch)
        {
            // With two outs, if slot 1's Player (the ball holder recorded by ExpectTime) is an
            // infielder and the runner to first is still short of it or just leaving the box, a
            // win at first is returned at once.
            if (baseAheadRunner5 != null && !baseAheadRunner5.isOut && outCount == 2
                && null != this.TimeExpectPerBase[1].Player
                && MatchUtility.IsInFielder(this.TimeExpectPerBase[1].Player.DefenseRole) && !baseAheadRunner5.isScore)
            {
                if (!baseAheadRunner5.isBaseReach || baseAheadRunner5.runState == runDirection.OnBatterBox)
                {
                    float runnerRemainTime = CoreManager.GetRunnerRemainTime(DEFENSE_ACTION_BASE.Base1);
                    float reachTimeFromNow = this.TimeExpectPerBase[1].GetReachTimeFromNow(this.CoreManager.CurTime, baseAheadRunner5.isForce);
                    if (reachTimeFromNow < runnerRemainTime)
                        return this.TimeExpectPerBase[1];
                }
            }

            // Follow-up to a previous call that returned second or home. The flag is cleared
            // first, so the throw on to first is tried only once; if it would lose, selection
            // continues normally.
            if (SetupDouble)
            {
                SetupDouble = false;

                if (!baseAheadRunner5.isScore)
                {
                    if (!baseAheadRunner5.isBaseReach || baseAheadRunner5.runState == runDirection.OnBatterBox)
                    {
                        float runnerRemainTime = CoreManager.GetRunnerRemainTime(DEFENSE_ACTION_BASE.Base1);
                        float reachTimeFromNow = this.TimeExpectPerBase[1].GetReachTimeFromNow(this.CoreManager.CurTime, baseAheadRunner5.isForce);
                        if (reachTimeFromNow < runnerRemainTime)
                            return this.TimeExpectPerBase[1];
                    }
                }                
            }
           
            // The ReachTime values hold the total time, from now, for the ball to get to first
            // through second (46) or through home (64).
            bool possible_46 = false;
            bool possible_64 = false;

            float ReachTime_46 = 0f;
            float ReachTime_64 = 0f;

            // 2베이스 주자, 1베이스 태그 아웃 가능한지 체크
            if (baseAheadRunner4 != null && !baseAheadRunner4.isOut && !baseAheadRunner4.isScore && 
                !baseAheadRunner4.isBaseReach && baseAheadRunner4.isForce &&
                baseAheadRunner5 != null && !baseAheadRunner5.isOut && !baseAheadRunner5.isScore && baseAheadRunner5.isForce)
            {
                // Both runners must be forced and not out or scored; the lead runner must not have
                // reached its base, while the batter-runner may still be in the box.
                if (!baseAheadRunner5.isBaseReach || baseAheadRunner5.runState == runDirection.OnBatterBox)
                {
                    float runnerRemainTime = this.CoreManager.GetRunnerRemainTime(DEFENSE_ACTION_BASE.Base2);
                    float reachTimeFromNow = this.TimeExpectPerBase[2].GetReachTimeFromNow(this.CoreManager.CurTime, baseAheadRunner4.isForce);

                    float runnerRemainTime2 = this.CoreManager.GetRunnerRemainTime(DEFENSE_ACTION_BASE.Base1);
                    
                    // The first leg must beat the runner to second. The second leg adds 0.25, the
                    // throw motion of slot 2's Target and its flight time from second to first,
                    // and must beat the batter to first. Example: 1.0 s to second, then 1.0 + 0.25
                    // + 0.3 + 0.6 = 2.15 s, which counts only if the batter needs more than 2.15
                    // s.
                    if (reachTimeFromNow < runnerRemainTime)
                    {
                        Vector3 basePos = MatchUtility.GetBasePos(BaseType.Base_2);
                        Vector3 basePos2 = MatchUtility.GetBasePos(BaseType.Base_1);

                        float motionTime = DThrowFunc.CalcThrowMotionTime(TimeExpectPerBase[2].Target, basePos, basePos2);
                        float throwTime = 0f;
                        DThrowFunc.CalcThrowTime(TimeExpectPerBase[2].Target, basePos, basePos2, (int)DEFENSE_ACTION_BASE.Base1, out throwTime,true);

                        float ExpectTime2 = reachTimeFromNow + 0.25f + motionTime + throwTime;
                        if (ExpectTime2 < runnerRemainTime2)
                        {
                            possible_46 = true;
                            ReachTime_46 = ExpectTime2;
                        }
                    }
                }
            }

            // 홈 주자, 1베이스 태그 아웃 가능한지 체크
            if (baseAheadRunner2 != null && !baseAheadRunner2.isOut && !baseAheadRunner2.isScore &&
                !baseAheadRunner2.isBaseReach && baseAheadRunner2.isForce &&
                baseAheadRunner5 != null && !baseAheadRunner5.isOut && !baseAheadRunner5.isScore && baseAheadRunner5.isForce)
            {
                if (!baseAheadRunner5.isBaseReach || baseAheadRunner5.runState == runDirection.OnBatterBox)
                {
                    float runnerRemainTime = this.CoreManager.GetRunnerRemainTime(DEFENSE_ACTION_BASE.BaseH);
                    float reachTimeFromNow = this.TimeExpectPerBase[4].GetReachTimeFromNow(this.CoreManager.CurTime, baseAheadRunner2.isForce);

                    float runnerRemainTime2 = this.CoreManager.GetRunnerRemainTime(DEFENSE_ACTION_BASE.Base1);

                    // Same two-leg test starting from home, with the throw to first made by slot
                    // 4's Target.
                    if (reachTimeFromNow < runnerRemainTime)
                    {
                        Vector3 basePos = MatchUtility.GetBasePos(BaseType.Base_H);
                        Vector3 basePos2 = MatchUtility.GetBasePos(BaseType.Base_1);

                        float motionTime = DThrowFunc.CalcThrowMotionTime(TimeExpectPerBase[4].Target, basePos, basePos2);
                        float throwTime = 0f;
                        DThrowFunc.CalcThrowTime(TimeExpectPerBase[4].Target, basePos, basePos2, (int)DEFENSE_ACTION_BASE.Base1, out throwTime, true);

                        float ExpectTime2 = reachTimeFromNow + 0.25f + motionTime + throwTime;
                        if (ExpectTime2 < runnerRemainTime2)
                        {
                            possible_64 = true;
                            ReachTime_64 = ExpectTime2;
                        }
                    }
                }
            }

            // With no outs, home is preferred only when its total time is smaller. Because
            // ReachTime_46 stays 0 when possible_46 is false, a lone possible_64 passes over this
            // block and is returned by the fallback below. Otherwise second is tried first. Every
            // return here sets SetupDouble, so the next call checks first.
            if (possible_46 || possible_64)
            {
                if (this.CoreManager.gameMgr.gameInfo.outCount == 0)
                {
                    if (possible_64 && ReachTime_64 < ReachTime_46)
                    {
                        SetupDouble = true;
                        return this.TimeExpectPerBase[(int)DEFENSE_ACTION_BASE.BaseH];
                    }
                    else if (possible_46)
                    {
                        SetupDouble = true;
                        return this.TimeExpectPerBase[(int)DEFENSE_ACTION_BASE.Base2];
                    }
                }

                if (possible_46)
                {
                    SetupDouble = true;
                    return this.TimeExpectPerBase[(int)DEFENSE_ACTION_BASE.Base2];
                }
                else if (possible_64)
                {
                    SetupDouble = true;
                    return this.TimeExpectPerBase[(int)DEFENSE_ACTION_BASE.BaseH];
                }
            }
        }

        return this.SelectBestDefense_General();
    }

    /// <summary>
    /// Scans first, second, third and home in that order. Each base whose slot beats its runner
    /// overwrites BestDefense, and each near miss within Defense_Tight_Margin overwrites NearTime,
    /// so the later base in that order wins. Example: if both second and home beat their runners,
    /// home is chosen. Returns the slot for BestDefense, or null when the guards fail, there are
    /// three outs, or the relay fallback is barred.
    /// </summary>
    public DBaseDefenseTimeInfo SelectBestDefense_General()
    {
        this.BestDefense = DEFENSE_ACTION_BASE.None;
        if (this.CoreManager == null || this.CoreManager.gameMgr == null || this.CoreManager.gameMgr.runnerAIMgr == null)
        {
            return null;
        }

        if (this.CoreManager.gameMgr.gameInfo.outCount >= 3)
        {
            return null;
        }

        RunnerAI baseAheadRunner = DCoreFunc.GetBaseAheadRunner(this.CoreManager.gameMgr, DEFENSE_ACTION_BASE.BaseH);
        RunnerAI baseAheadRunner2 = DCoreFunc.GetBaseAheadRunner(this.CoreManager.gameMgr, DEFENSE_ACTION_BASE.Base3);
        RunnerAI baseAheadRunner3 = DCoreFunc.GetBaseAheadRunner(this.CoreManager.gameMgr, DEFENSE_ACTION_BASE.Base2);
        RunnerAI baseAheadRunner4 = DCoreFunc.GetBaseAheadRunner(this.CoreManager.gameMgr, DEFENSE_ACTION_BASE.Base1);
        DEFENSE_ACTION_BASE NearTime = DEFENSE_ACTION_BASE.None;

        // 1베이스 시간 계산
        if (baseAheadRunner4 != null && !baseAheadRunner4.isOut && !baseAheadRunner4.isScore)
        {
            // First is also checked while the batter-runner is still in the box, unless
            // StealOrHoldOrWildPitch is set. It is checked only when slot 1's Player, the ball
            // holder, is an infielder.
            if (!baseAheadRunner4.isBaseReach || baseAheadRunner4.runState == runDirection.OnBatterBox)
            {
                bool bSkip = false;
                if (baseAheadRunner4.runState == runDirection.OnBatterBox)
                {
                    // StealOrHoldOrWildPitch이 true이면 스킵
                    if (this.CoreManager.StealOrHoldOrWildPitch)
                        bSkip = true;
                }

                // 리드아웃 계산시 1루수 위치에 선수가 없으면 스킵
                if (null == this.TimeExpectPerBase[1].Player || !MatchUtility.IsInFielder(this.TimeExpectPerBase[1].Player.DefenseRole))
                    bSkip = true;
                
                if (!bSkip)
                {
                    float runnerRemainTime = this.CoreManager.GetRunnerRemainTime(DEFENSE_ACTION_BASE.Base1);
                    float reachTimeFromNow = this.TimeExpectPerBase[1].GetReachTimeFromNow(this.CoreManager.CurTime, baseAheadRunner4.isForce);
                    if (reachTimeFromNow < runnerRemainTime)
                    {
                        this.BestDefense = DEFENSE_ACTION_BASE.Base1;
                    }
                    else if (reachTimeFromNow - DDefine.Defense_Tight_Margin < runnerRemainTime)
                    {
                        NearTime = DEFENSE_ACTION_BASE.Base1;
                    }
                }
            }
        }

        // 2베이스 시간 계산
        if (baseAheadRunner3 != null && !baseAheadRunner3.isOut && !baseAheadRunner3.isScore && !baseAheadRunner3.isBaseReach)
        {
            float runnerRemainTime = this.CoreManager.GetRunnerRemainTime(DEFENSE_ACTION_BASE.Base2);
            float reachTimeFromNow = this.TimeExpectPerBase[2].GetReachTimeFromNow(this.CoreManager.CurTime, baseAheadRunner3.isForce);
            if (reachTimeFromNow < runnerRemainTime)
            {
                this.BestDefense = DEFENSE_ACTION_BASE.Base2;
            }
            else if (reachTimeFromNow - DDefine.Defense_Tight_Margin < runnerRemainTime)
            {
                NearTime = DEFENSE_ACTION_BASE.Base2;
            }
        }

        // 3베이스 시간 계산
        if (baseAheadRunner2 != null && !baseAheadRunner2.isOut && !baseAheadRunner2.isScore && !baseAheadRunner2.isBaseReach)
        {
            float runnerRemainTime = this.CoreManager.GetRunnerRemainTime(DEFENSE_ACTION_BASE.Base3);
            float reachTimeFromNow = this.TimeExpectPerBase[3].GetReachTimeFromNow(this.CoreManager.CurTime, baseAheadRunner2.isForce);
            if (reachTimeFromNow < runnerRemainTime)
            {
                this.BestDefense = DEFENSE_ACTION_BASE.Base3;
            }
            else if (reachTimeFromNow - DDefine.Defense_Tight_Margin < runnerRemainTime)
            {
                NearTime = DEFENSE_ACTION_BASE.Base3;
            }
        }

        // 홈 플레이트 시간 계산
        if (baseAheadRunner != null && !baseAheadRunner.isOut && !baseAheadRunner.isScore && !baseAheadRunner.isBaseReach)
        {
            float runnerRemainTime = this.CoreManager.GetRunnerRemainTime(DEFENSE_ACTION_BASE.BaseH);
            float reachTimeFromNow = this.TimeExpectPerBase[4].GetReachTimeFromNow(this.CoreManager.CurTime, baseAheadRunner.isForce);
            if (reachTimeFromNow < runnerRemainTime)
            {
                this.BestDefense = DEFENSE_ACTION_BASE.BaseH;
            }
            else if (reachTimeFromNow - DDefine.Defense_Tight_Margin < runnerRemainTime)
            {
                NearTime = DEFENSE_ACTION_BASE.BaseH;
            }
        }
        
        // No base beats its runner. If the ball holder is not an infielder, a relay throw is
        // chosen unless HIT_CATCH_MANAGER.ToOriginalEndAct is set, in which case null is returned.
        // Otherwise the last near-miss base is taken, if there is one.
        if (this.BestDefense == DEFENSE_ACTION_BASE.None)
        {
            // 하프쯤 가서 바운드 맞은 경우 처리
            if (!MatchUtility.IsInFielder(this.CoreManager.BallHavePlayer))
            {
                if (this.CoreManager.HIT_CATCH_MANAGER.ToOriginalEndAct)
                    return null;

                this.BestDefense = DEFENSE_ACTION_BASE.Relay;
            }
            else if (NearTime != DEFENSE_ACTION_BASE.None)
            {
                this.BestDefense = NearTime;
            }
        }

        if (!MatchUtility.IsInFielder(CoreManager.BallHavePlayer) && this.BestDefense == DEFENSE_ACTION_BASE.Base1)
        {
            this.BestDefense = DEFENSE_ACTION_BASE.Base1;
        }
        
        return this.TimeExpectPerBase[(int)this.BestDefense];
    }

    /// <summary>
    /// Returns the absolute reach time of one slot. An out-of-range index returns float.MaxValue,
    /// which loses every time comparison.
    /// </summary>
    public float GetExpectTime(int Base)
    {
        if (Base >= 0 && Base < this.TimeExpectPerBase.Length)
        {
            return this.TimeExpectPerBase[Base].GetReachTime(this.CoreManager.CurTime);
        }

        return float.MaxValue;
    }

    /// <summary>
    /// Returns the time left until the ball reaches the slot's target, passing true as the third
    /// argument. While a fly-ball catch is set up but not yet played, the time is measured from the
    /// catch time HIT_CATCH_MANAGER.Time instead of now, and relay slots use their relay estimate.
    /// </summary>
    public float GetExpectTimeFromNow(int Base, bool bRunnerForce = false)
    {
        if (Base >= 0 && Base < this.TimeExpectPerBase.Length)
        {
            float Ret = this.TimeExpectPerBase[Base].GetReachTimeFromNow(this.CoreManager.CurTime, bRunnerForce, true);

            if (CoreManager.HIT_CATCH_MANAGER.SetupDone && !CoreManager.HIT_CATCH_MANAGER.PlayDone && CoreManager.HIT_CATCH_MANAGER.GetCatchInfo().IsFly)
            {
                if (TimeExpectPerBase[Base].Type == DEFENSE_STATE_TYPE.ThrowToRelay)
                {
                    Ret = TimeExpectPerBase[Base].GetRelayExpectTimeFromNow(CoreManager.HIT_CATCH_MANAGER.Time, bRunnerForce, true);
                }
                else
                {
                    Ret = TimeExpectPerBase[Base].GetReachTimeFromNow(CoreManager.HIT_CATCH_MANAGER.Time, bRunnerForce, true);
                }
            }
            return Ret;
        }

        return float.MaxValue;
    }

    /// <summary>
    /// Rebuilds every slot for a new ball holder. It first finds when and where the holder can
    /// start acting, based on its state. Then, for each target, it chooses among a tag at the
    /// holder's own base, a throw or short toss to the base owner, a throw to the relay man, or the
    /// holder carrying the ball itself. It stores start, action start, reach time, target and type.
    /// A null holder leaves all slots as they were.
    /// </summary>
    public void ExpectTime(DPlayer BallHavePlayer)
    {
        // 볼을 가지고 있는 플레이어를 알아야 함
        if (null == BallHavePlayer)
        {
            return;
        }

        // 1. 볼을 가지고 있는 플레이어가 어디에 있는가 알아야 함
        this.StartTime = this.CoreManager.CurTime;
        float StateEndTime = this.StartTime;
        float TargetTime = this.StartTime;
        bool PlayerOnRunningCatch = false;
        bool Hold = false;

        // 상별 별로 시작위치 보정
        Vector3 startPos = BallHavePlayer.FootStepPos;
        Vector3 moveVec = Vector3.zero;     // runCatchPossible
        DEFENSE_STATE_TYPE state = BallHavePlayer.State;
        // StateEndTime is when the holder is free for its next action, and TargetTime is the
        // moment of the catch or possession. States not listed keep both at now.
        switch (state)
        {
            case DEFENSE_STATE_TYPE.CatcherCatch:
            case DEFENSE_STATE_TYPE.HaveBall:
                {
                    // Example: HaveBall at CurTime 10.0 with a holder StateEndTime of 10.4 sets
                    // both times to 10.4; PitcherHold instead gives 10.0 + Hold_Throw_ReadyTime.
                    StateEndTime = this.StartTime;
                    if (StateEndTime < BallHavePlayer.StateEndTime)
                    {
                        StateEndTime = BallHavePlayer.StateEndTime;
                    }

                    TargetTime = StateEndTime;
                }
                break;
            case DEFENSE_STATE_TYPE.PitcherHold:
                {
                    Hold = true;
                    StateEndTime = this.StartTime + DDefine.Hold_Throw_ReadyTime;
                    TargetTime = StateEndTime;
                }
                break;
            case DEFENSE_STATE_TYPE.HitCatch:
                {
                    StateEndTime = BallHavePlayer.StateEndTime;
                    // For a hit catch the start is the catch point, unless this holder is already
                    // CoreManager's ball holder; then its current foot position is used.
                    startPos = CoreManager.HIT_CATCH_MANAGER.CatchPos;
                    if (CoreManager.BallHavePlayer == BallHavePlayer.DefenseRole)
                        startPos = BallHavePlayer.FootStepPos;

                    // A running catch sets PlayerOnRunningCatch while CurTime is within
                    // Minimum_Catch_Delay of the catch. It also records the run direction from
                    // start to catch point for a possible running throw.
                    if (CoreManager.HIT_CATCH_MANAGER.MotionData.RunMotion == 1)
                    {
                        if (CoreManager.HIT_CATCH_MANAGER.Time + DDefine.Minimum_Catch_Delay > CoreManager.CurTime)
                            PlayerOnRunningCatch = true;           // 캐치동작이 끝날동안 런닝점프중이다.

                        moveVec = Vector3.Normalize(CoreManager.HIT_CATCH_MANAGER.CatchPos - CoreManager.HIT_CATCH_MANAGER.StartPos);
                    }

                    TargetTime = CoreManager.HIT_CATCH_MANAGER.Time;
                }
                break;
            case DEFENSE_STATE_TYPE.LoseBallCatch:
                {
                    StateEndTime = BallHavePlayer.StateEndTime;
                    startPos = CoreManager.LOSE_BALL_CATCH_MANAGER.CatchPos;
                    TargetTime = CoreManager.LOSE_BALL_CATCH_MANAGER.Time;
                }
                break;
            case DEFENSE_STATE_TYPE.ThrowCatch:
                {
                    // After catching a throw, the holder starts from that throw's target point, at
                    // the throw-catch time plus Throw_Catch_Delay.
                    StateEndTime = CoreManager.THROW_CATCH_MANAGER.Time + DDefine.Throw_Catch_Delay;
                    TargetTime = StateEndTime;
                    startPos = CoreManager.THROW_MANAGER.TargetPos;
                }
                break;
        }

        // 2. 각각의 베이스별로 도착시간을 계산해야 함(송구시간 계산)
        for (DEFENSE_ACTION_BASE VariItr = DEFENSE_ACTION_BASE.Relay; VariItr >= DEFENSE_ACTION_BASE.Base1; VariItr--)
        {
            this.TimeExpectPerBase[(int)VariItr].Init();
            this.TimeExpectPerBase[(int)VariItr].PlayerOnRunningCatch = PlayerOnRunningCatch;
            this.TimeExpectPerBase[(int)VariItr].Hold = Hold;

            // 1. 다른 베이스에 있을 경우
            DPlayer BaseOwner = CoreManager.FIELD_FORMATION_MANAGER.GetBaseOwner(VariItr);
            // A target with no owner is left as initialized, carrying only the running-catch and
            // hold flags.
            if (null == BaseOwner)
            {
                continue;
            }

            // 4. 공을 가지고 있는 선수가 자신의 Base에 있는 상황
            if (BallHavePlayer == BaseOwner)
            {
                bool Process = false;

                DEFENSE_STATE_TYPE baseOwnerState = BallHavePlayer.State;
                switch (baseOwnerState)
                {
                    case DEFENSE_STATE_TYPE.ThrowCatch:
                        {
                            // 원바우드 처리상황
                            if (CoreManager.THROW_CATCH_MANAGER.Base >= DEFENSE_ACTION_BASE.Base1 && CoreManager.THROW_CATCH_MANAGER.Base <= DEFENSE_ACTION_BASE.BaseH
                                && CoreManager.THROW_CATCH_MANAGER.Info.OnBaseCatch)
                            {
                                TimeExpectPerBase[(int)VariItr].Player = BallHavePlayer;
                                TimeExpectPerBase[(int)VariItr].Base = VariItr;
                                TimeExpectPerBase[(int)VariItr].StartTime = StartTime;
                                TimeExpectPerBase[(int)VariItr].ActionStartTime = StartTime;
                                TimeExpectPerBase[(int)VariItr].SetReachTime(DDefine.Default_Tag_Ready_Time);
                                TimeExpectPerBase[(int)VariItr].Type = DEFENSE_STATE_TYPE.Tag;
                                Process = true;
                            }
                        }
                        break;
                    case DEFENSE_STATE_TYPE.RunToBase:
                        {
                            Process = true;
                        }
                        break;
                    case DEFENSE_STATE_TYPE.HaveBall:
                        {
                            // 공을 잡은 선수가 Base에 있는 상황이고 Base위에 러너가 있는경우에는 TAG
                            bool bEnable = true;
                            // HaveBall walks to the base for a tag only if the runner heading
                            // there can be tagged (not forced, out, scored or safe) and the holder
                            // is farther than Default_Tag_Dist. Otherwise it becomes a tag ready
                            // at the base.
                            RunnerAI runner = CoreManager.GetBaseAheadRunner(VariItr);
                            if (runner == null || runner.isForce || runner.isOut || runner.isScore || runner.isBaseReach)
                            { 
                                bEnable = false;
                            }

                            Vector3 vBasePos = MatchUtility.GetBasePos(VariItr);
                            if (bEnable && Vector3.Distance(BallHavePlayer.FootStepPos, vBasePos) > DDefine.Default_Tag_Dist)
                            {
                                TimeExpectPerBase[(int)VariItr].Player = BallHavePlayer;
                                TimeExpectPerBase[(int)VariItr].Base = VariItr;
                                TimeExpectPerBase[(int)VariItr].StartTime = TimeExpectPerBase[(int)VariItr].ActionStartTime = StartTime;
                                TimeExpectPerBase[(int)VariItr].SetReachTime(DFieldFormationFunction.Calc_WalkBaseCover(BallHavePlayer.FootStepPos, vBasePos));
                                TimeExpectPerBase[(int)VariItr].Target = TimeExpectPerBase[(int)VariItr].Player;
                                TimeExpectPerBase[(int)VariItr].RunForTag = true;

                                TimeExpectPerBase[(int)VariItr].Type = DEFENSE_STATE_TYPE.RunToBase;
                                Process = true;
                            }
                            else 
                            {
                                TimeExpectPerBase[(int)VariItr].Player = BallHavePlayer;
                                TimeExpectPerBase[(int)VariItr].Base = VariItr;
                                TimeExpectPerBase[(int)VariItr].StartTime = TimeExpectPerBase[(int)VariItr].ActionStartTime = StartTime;
                                TimeExpectPerBase[(int)VariItr].SetReachTime(DDefine.Default_Tag_Ready_Time);

                                TimeExpectPerBase[(int)VariItr].Type = DEFENSE_STATE_TYPE.Tag;
                                Process = true;
                            }
                        }
                        break;
                    case DEFENSE_STATE_TYPE.CatcherCatch:
                        {
                            TimeExpectPerBase[(int)VariItr].Player = BallHavePlayer;
                            TimeExpectPerBase[(int)VariItr].Base = VariItr;
                            TimeExpectPerBase[(int)VariItr].StartTime = TimeExpectPerBase[(int)VariItr].ActionStartTime = StartTime;
                            TimeExpectPerBase[(int)VariItr].SetReachTime(DDefine.Default_Tag_Ready_Time);
                            TimeExpectPerBase[(int)VariItr].Type = DEFENSE_STATE_TYPE.Tag;
                            Process = true;
                        }
                        break;
                    default:
                        break;
                }

                if (Process)
                {
                    continue;
                }
            }

            // The holder cannot start before it is free. This assignment updates the field, so the
            // later start carries over to the remaining targets in the loop.
            if (StateEndTime > StartTime)
            {
                StartTime = StateEndTime;
            }

            // A catch moment already in the past is clamped to now, so toss and throw starts never
            // fall before CurTime.
            if (TargetTime < this.CoreManager.CurTime)
            {
                TargetTime = this.CoreManager.CurTime;
            }

            // 위치값 획득
            Vector3 vTargetPos;
            if (VariItr == DEFENSE_ACTION_BASE.Relay)
            {
                vTargetPos = BaseOwner.FootStepPos;
            }
            else
            {
                vTargetPos = MatchUtility.GetBasePos(VariItr);
            }

            // 3. 해당 Base로 도착하기위해서 필요한 시간을 계산해야 함
            this.TimeExpectPerBase[(int)VariItr].Player = BallHavePlayer;
            this.TimeExpectPerBase[(int)VariItr].Base = VariItr;
            this.TimeExpectPerBase[(int)VariItr].StartTime = StartTime;

            // 5. 송구 이벤트가 발생하는 것으로 가정
            float safeTime = DFieldFormationFunction.Calc_SafeZoneSpeed(startPos, vTargetPos, TimeExpectPerBase[(int)VariItr].Player) + StartTime;

            bool Continue = false;
            bool NextBase = false;
            float BaseOwnerReachTime = float.MaxValue;
            float thrTime = DDefine.General_Throw_Time;
            float BaseOwnerThrTime = float.MaxValue;

            // The relay man is treated as already in place, while a base owner needs his cover run
            // plus Default_Base_Cover_Delay.
            if (VariItr == DEFENSE_ACTION_BASE.Relay)
            {
                BaseOwnerReachTime = CoreManager.CurTime;
            }
            else
            {
                BaseOwnerReachTime = DFieldFormationFunction.Calc_SpeedBaseCover(BaseOwner.FootStepPos, vTargetPos) + CoreManager.CurTime + DDefine.Default_Base_Cover_Delay;
            }

            // 거리가 얼마 되지 않거나, BaseOwner가 자기가 커버해야할 베이스로 뛰는 사람이면, 로컬 시뮬레이션
            float Dist = Vector3.Distance(startPos, vTargetPos);
            // Throws shorter than Min_Throw_Dist, and targets the holder owns, are run by the
            // holder.
            if (Dist < DDefine.Min_Throw_Dist || TimeExpectPerBase[(int)VariItr].Player == BaseOwner)
            {
                Continue = true;
            }

            // 가까운 거리의 송구인 경우 토스 추가
            else if (Dist < DDefine.Toss_Distance)
            {
                // Toss flight time grows linearly from Toss_ThrowTime_Min at Min_Throw_Dist to
                // Toss_ThrowTime_Max at Toss_Distance; halfway between the two distances it is the
                // midpoint of the two times.
                BaseOwnerThrTime = Mathf.Lerp(DDefine.Toss_ThrowTime_Min, DDefine.Toss_ThrowTime_Max, (Dist - DDefine.Min_Throw_Dist) / (DDefine.Toss_Distance - DDefine.Min_Throw_Dist));

                float toss_time = TargetTime + DDefine.Minimum_Catch_Delay;
                float toss_time_2 = toss_time + thrTime + BaseOwnerThrTime;

                // The toss is used when the ball would arrive after the owner is set, that is,
                // after owner reach plus Throw_Catch_Motion_Time. If the holder could run it there
                // before the owner arrives, it runs instead. Otherwise the toss is kept, but its
                // arrival is the owner's reach time, marked ThrowTargetRunCatch.
                if (toss_time_2 > BaseOwnerReachTime + DDefine.Throw_Catch_Motion_Time)
                {
                    // StartTime is the catch-plus-delay moment, and ActionStartTime adds
                    // General_Throw_Time. The reach time passed here, as in every SetReachTime
                    // call below, is the span from the slot's StartTime to arrival.
                    TimeExpectPerBase[(int)VariItr].StartTime = toss_time;
                    TimeExpectPerBase[(int)VariItr].ActionStartTime = toss_time + thrTime;
                    TimeExpectPerBase[(int)VariItr].SetReachTime(toss_time_2 - toss_time);
                    TimeExpectPerBase[(int)VariItr].Target = BaseOwner;
                    TimeExpectPerBase[(int)VariItr].Type = DEFENSE_STATE_TYPE.Throw;

                    TimeExpectPerBase[(int)VariItr].Toss = true;
                    TimeExpectPerBase[(int)VariItr].CancelDelay = true;
                }
                // 말도 안되게 time이 겹칠때
                else if (safeTime < BaseOwnerReachTime)
                {
                    Continue = true;
                }
                else
                {
                    TimeExpectPerBase[(int)VariItr].StartTime = StartTime;
                    TimeExpectPerBase[(int)VariItr].ActionStartTime = StartTime + thrTime;
                    TimeExpectPerBase[(int)VariItr].SetReachTime(BaseOwnerReachTime - TimeExpectPerBase[(int)VariItr].StartTime);
                    TimeExpectPerBase[(int)VariItr].Target = BaseOwner;
                    TimeExpectPerBase[(int)VariItr].Type = DEFENSE_STATE_TYPE.Throw;

                    TimeExpectPerBase[(int)VariItr].Toss = true;
                    TimeExpectPerBase[(int)VariItr].CancelDelay = true;

                    TimeExpectPerBase[(int)VariItr].ThrowTargetRunCatch = true;
                }
            }

            // 내야수가 받아서 송구하거나, 외야수가 끝까지 가서 송구하기로 함
            else if (DThrowFunc.CalcThrowTime(TimeExpectPerBase[(int)VariItr].Player, startPos, vTargetPos, (int)VariItr, out BaseOwnerThrTime, false) == false)
            {
                // (0) 내야수인 경우 로컬 시뮬레이션
                if (MatchUtility.IsInFielder(TimeExpectPerBase[(int)VariItr].Player.DefenseRole))
                {
                    Continue = true;
                }

                // (1) 중계 위치로의 외야수 송구가 불가능하면 로컬 시뮬레이션
                else if (VariItr == DEFENSE_ACTION_BASE.Relay)
                {
                    Continue = true;
                }
                // (2) 나머지의 경우에만 relay 받기
                else
                {
                    NextBase = true;
                }
            }
            else
            {
                float thr = 0f;

                // 하지,피봇,앞으로 뛰다가 바로 송구한다
                float thr2 = TargetTime + DDefine.Minimum_Catch_Delay;

                // 캐치모션이 끝날 때까지 캐치동작중인데 와중에 계속 달리고 있는 상황
                if (TimeExpectPerBase[(int)VariItr].PlayerOnRunningCatch)
                {
                    if (DThrowFunc.RunningThrowPossible(TimeExpectPerBase[(int)VariItr].Player, moveVec, startPos, vTargetPos))
                    {
                        TimeExpectPerBase[(int)VariItr].CancelDelay = true;
                        TimeExpectPerBase[(int)VariItr].RunCatchMoveVector = moveVec;
                    }
                }

                // With CancelDelay the release is the earlier of that point and StartTime; without
                // it, the throw waits for StartTime. Example: StartTime 10.4, TargetTime 10.0 and
                // a catch delay of 0.2 give a release at 10.2.
                if (TimeExpectPerBase[(int)VariItr].CancelDelay)
                {
                    thr = thr2;
                    if (thr > StartTime)
                    {
                        thr = StartTime;
                    }
                }
                else
                {
                    thr = StartTime;
                }

                thr2 = thr + thrTime + BaseOwnerThrTime;

                // 원바운드 송구
                float ballMoveDist = Vector3.Distance(startPos, vTargetPos);

                // Long throws beyond Throw_Tough_Dist may go wide, by the thrower's
                // Throw_Wide_Probability, or bounce once. The one-bounce chance rises from
                // OneBound_Probability to OneBound_Max_Probability across Throw_Tough_Dist to
                // Throw_Tough_Max_Dist, and Mathf.Lerp holds it at the max beyond that. The
                // integer Random.Range(0, 100) yields 0 to 99, so a chance of 30 fires about 30%
                // of the time.
                if (ballMoveDist > DDefine.Throw_Tough_Dist)
                {
                    if (UnityEngine.Random.Range(0, 100) < TimeExpectPerBase[(int)VariItr].Player.Throw_Wide_Probability)
                    {
                        TimeExpectPerBase[(int)VariItr].ThrowWide = true;
                    }

                    float prob = Mathf.Lerp(DDefine.OneBound_Probability, DDefine.OneBound_Max_Probability, (ballMoveDist - DDefine.Throw_Tough_Dist) / (DDefine.Throw_Tough_Max_Dist - DDefine.Throw_Tough_Dist));
                    if (UnityEngine.Random.Range(0, 100) < prob)
                    {
                        TimeExpectPerBase[(int)VariItr].ThrowBound = true;
                    }
                }

                // Same three-way choice as the toss. The fallback also drops CancelDelay and the
                // running-catch flag.
                if (thr2 > BaseOwnerReachTime + DDefine.Throw_Catch_Motion_Time)
                {
                    TimeExpectPerBase[(int)VariItr].StartTime = thr;
                    TimeExpectPerBase[(int)VariItr].ActionStartTime = thr + thrTime;
                    TimeExpectPerBase[(int)VariItr].SetReachTime(thr2 - thr);
                    TimeExpectPerBase[(int)VariItr].Target = BaseOwner;
                    TimeExpectPerBase[(int)VariItr].Type = DEFENSE_STATE_TYPE.Throw;
                }
                // 말도 안되게 time이 겹칠때
                else if (safeTime < BaseOwnerReachTime)
                {
                    Continue = true;
                }
                else
                {
                    TimeExpectPerBase[(int)VariItr].CancelDelay = false;
                    thr2 = StartTime + BaseOwnerThrTime;
                    TimeExpectPerBase[(int)VariItr].StartTime = StartTime;
                    TimeExpectPerBase[(int)VariItr].ActionStartTime = StartTime + thrTime;
                    TimeExpectPerBase[(int)VariItr].SetReachTime(BaseOwnerReachTime - TimeExpectPerBase[(int)VariItr].StartTime);
                    TimeExpectPerBase[(int)VariItr].Target = BaseOwner;
                    TimeExpectPerBase[(int)VariItr].Type = DEFENSE_STATE_TYPE.Throw;
                    TimeExpectPerBase[(int)VariItr].PlayerOnRunningCatch = false;

                    TimeExpectPerBase[(int)VariItr].ThrowTargetRunCatch = true;
                }
            }

            // The relay slot's timing and target are copied. Then the relay man's throw motion,
            // flight time and Throw_Catch_Delay are added to get RelayExpectTime at the base; if
            // the relay man cannot throw there, it is float.MaxValue. With no relay target, the
            // holder runs the ball instead.
            if (NextBase)
            {
                if (null == TimeExpectPerBase[(int)DEFENSE_ACTION_BASE.Relay].Target)
                {
                    Continue = true;
                }
                else
                {
                    Continue = false;
                    this.TimeExpectPerBase[(int)VariItr].Base = DEFENSE_ACTION_BASE.Relay;
                    this.TimeExpectPerBase[(int)VariItr].Type = DEFENSE_STATE_TYPE.ThrowToRelay;
                    this.TimeExpectPerBase[(int)VariItr].StartTime = TimeExpectPerBase[(int)DEFENSE_ACTION_BASE.Relay].StartTime;
                    this.TimeExpectPerBase[(int)VariItr].ActionStartTime = TimeExpectPerBase[(int)DEFENSE_ACTION_BASE.Relay].ActionStartTime;
                    this.TimeExpectPerBase[(int)VariItr].TimeDiff = TimeExpectPerBase[(int)DEFENSE_ACTION_BASE.Relay].TimeDiff;
                    this.TimeExpectPerBase[(int)VariItr].SetReachTime(TimeExpectPerBase[(int)DEFENSE_ACTION_BASE.Relay].GetReachTime());
                    this.TimeExpectPerBase[(int)VariItr].Target = TimeExpectPerBase[(int)DEFENSE_ACTION_BASE.Relay].Target;

                    // 남은 시간 + 베이스간 송구 시간
                    thrTime = 0f;
                    float thrTime2 = DThrowFunc.CalcThrowMotionTime(TimeExpectPerBase[(int)VariItr].Target, TimeExpectPerBase[(int)VariItr].Target.FootStepPos, vTargetPos);
                    if (DThrowFunc.CalcThrowTime(TimeExpectPerBase[(int)VariItr].Target, TimeExpectPerBase[(int)VariItr].Target.FootStepPos, vTargetPos, (int)VariItr, out thrTime, false))
                    {
                        this.TimeExpectPerBase[(int)VariItr].RelayExpectTime = TimeExpectPerBase[(int)VariItr].StartTime + TimeExpectPerBase[(int)VariItr].GetReachTime() + thrTime + thrTime2 + DDefine.Throw_Catch_Delay;
                    }
                    else
                    {
                        this.TimeExpectPerBase[(int)VariItr].RelayExpectTime = float.MaxValue;
                    }
                }                
            }

            // 도착에 대한 계산에서 다른 수비수가 삽입되어 있으는 경우
            if (Continue)
            {
                // 공을 가진 선수가 직접 해당 위치로 뛰어간다
                this.TimeExpectPerBase[(int)VariItr].Target = this.TimeExpectPerBase[(int)VariItr].Player;
                // safeTime already includes StartTime, so the stored reach time is the carry
                // duration alone; e.g. a 1.5 s carry starting at 10.4 stores 1.5.
                this.TimeExpectPerBase[(int)VariItr].ActionStartTime = StartTime;
                this.TimeExpectPerBase[(int)VariItr].SetReachTime(safeTime - StartTime);
                this.TimeExpectPerBase[(int)VariItr].Type = DEFENSE_STATE_TYPE.RunToBase;
            }
        }
    }
}
