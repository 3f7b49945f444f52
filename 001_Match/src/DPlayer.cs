/*
 * Drives one fielder on defense. SetPlayer turns the player's stats into movement, catch and throw
 * numbers by interpolating table values. The reach-time and zone queries then use those numbers to
 * predict how fast the fielder can get to a spot. Callers schedule timed acts into ActList:
 * animation triggers, moves, rotations, head look, stand-turn and catch walk. Update(fTime, Ball)
 * advances those acts, and a fired trigger can start a temporary out-of-bounds guard or a
 * foot-height correction that Update also services. Reset clears per-play state, and SetPlayer
 * must run before any stat-based query.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public enum Jump_Timing
{
    Jump_Early,
    Jump_Normal,
    Jump_Late
};

public enum Delay_Timing
{
    Delay_Early,
    Delay_Normal,
    Delay_Late
};


/// <summary>
/// Supplies the point a fielder should face or walk toward. Update calls it each step for
/// stand-turn and catch-walk acts, and calls it again for the target of the rotation queued when a
/// stand-turn finishes.
/// </summary>
public delegate Vector3 BallOrBallCatcherPosDelegate();

public class DPlayer : MonoBehaviour
{
    /// <summary>
    /// Must be assigned before any StandTurn or CatchWalk act is updated, because Update calls it
    /// without checking for null.
    /// </summary>
    public BallOrBallCatcherPosDelegate ballOrCatcherPos;
    /// <summary>
    /// Invoked when an animation act fires the Throw trigger, with the model's throw hand and this
    /// fielder's transform.
    /// </summary>
    public AttachBallDelegate attachBall;

    /// <summary>
    /// IsBallHaveState treats both HaveBall and CatcherCatch as holding the ball. Reset and the
    /// constructor return this, StateParameter and StateEndTime to None and zero.
    /// </summary>
    public DEFENSE_STATE_TYPE State;
    public int StateParameter;
    public float StateEndTime;

    public float EndMotionTime;
    /// <summary>
    /// Scheduled acts, processed in list order by Update. Finished acts are flagged End rather than
    /// removed, so the list only shrinks on Reset or when AddActCatchWalk(false) takes catch-walk
    /// entries out.
    /// </summary>
    public List<DAct> ActList = new List<DAct>();

    /// <summary>
    /// Set by SetPlayer. Most members fall back or return early while it is null, but the stat
    /// setup, SetReady and the SetParameter helpers dereference it directly.
    /// </summary>
    private Match.Player player;

    /// <summary>
    /// When true, SetPosition logs every position it applies, and animation acts receive the flag
    /// in their Update.
    /// </summary>
    public bool LogTrigger;

    /// <summary>
    /// The Animator on this GameObject, fetched in SetPlayer. Only its applyRootMotion flag is
    /// touched here; triggers and parameters go through player.animator.parameter instead.
    /// </summary>
    private Animator animator;

    /// <summary>
    /// Foot position and rotation snapshots keyed by rewind timing. RecordPosition writes them and
    /// replaces any earlier entry for the same key.
    /// </summary>
    public Dictionary<DEFENSE_REWIND_TIMING, Vector3> RecordedPosition = new Dictionary<DEFENSE_REWIND_TIMING, Vector3>();
    public Dictionary<DEFENSE_REWIND_TIMING, Quaternion> RecordedRotation = new Dictionary<DEFENSE_REWIND_TIMING, Quaternion>();

    /// <summary>
    /// Foot-height correction timer. While it is active, Update re-seats the model's height on its
    /// feet about every 0.016 seconds of frame time until FeetCheckTimerTotal runs out.
    /// </summary>
    bool bActivateFeetCheck;
    float FeetCheckTimerTotal;
    float FeetCheckTimerTick;

    /// <summary>
    /// Smallest times passed to RenewBestHustle and RenewBestBackup since the last Reset;
    /// float.MaxValue means nothing has been recorded yet.
    /// </summary>
    float BestHustleTime = float.MaxValue;
    float BestBackupTime = float.MaxValue;

    /// <summary>
    /// Inspector defaults only: SetupDefenseSpeed overwrites every one of these nine fields when
    /// SetPlayer runs. Each zone has a start speed and a top speed, blended by distance up to
    /// Full_Speed_Reach_Dist.
    /// </summary>
    [SerializeField] float Safe_Zone_Start_Speed = 1.0f;
    [SerializeField] float Safe_Zone_Speed = 5.0f;
    [SerializeField] float Tough_Zone_Start_Speed = 1.5f;
    [SerializeField] float Tough_Zone_Speed = 8.0f;
    [SerializeField] float Dynamic_Zone_Start_Speed = 1.75f;
    [SerializeField] float Dynamic_Zone_Speed = 8.5f;
    [SerializeField] float Full_Speed_Reach_Dist = DDefine.Full_Speed_Reach_Dist;
    [SerializeField] float Tough_Zone_Chance = 1.0f;
    [SerializeField] float Dynamic_Zone_Chance = 1.0f;

    /// <summary>
    /// Sets the state fields to the same starting values Reset uses. The stat-derived fields keep
    /// their declared defaults until SetPlayer runs.
    /// </summary>
    public DPlayer()
    {
        State = DEFENSE_STATE_TYPE.None;
        StateEndTime = 0.0f;
        StateParameter = 0;
    }

    /// <summary>
    /// Binds the match player and immediately derives every speed, throw and catcher number from
    /// its stats, so the player must already carry attributes and base data. The Animator is
    /// fetched last because the stat setup does not need it; only the out-of-bounds guard uses it.
    /// </summary>
    public void SetPlayer(Match.Player p)
    {
        player = p;

        SetupDefenseSpeed();
        SetupDefenseThrow();
        SetupCatcherStat();

        animator = GetComponent<Animator>();
    }

    public Match.Player GetPlayer() { return player; }

    public float BallHaveTime { get; set; }
    /// <summary>
    /// ToughCatch and DynamicCatch are rolled again for each ball by SetToughDyanmicCatchChance.
    /// </summary>
    public bool ToughCatch { get; set; }
    public bool DynamicCatch { get; set; }

    public Vector3 FootStepPos
    {
        get { return GetFootStepPos(); }
    }

    /// <summary>
    /// Reads the model's GetFootStepPos_YZero, while FootStepPosY reads GetFootStepPos. Both fall
    /// back to the transform position when no player or model is bound. Moves, rotations, head look
    /// and position recording all read position through this method.
    /// </summary>
    public Vector3 GetFootStepPos()
    {
        if (player == null || player.model == null)
        {
            return gameObject.transform.position;
        }
        return player.model.GetFootStepPos_YZero();
    }

    public Vector3 FootStepPosY
    {
        get
        {
            if (player == null || player.model == null)
            {
                return gameObject.transform.position;
            }
            return player.model.GetFootStepPos();
        }
    }

    /// <summary>
    /// Falls back to the transform position when the model has no throw hand, so callers always get
    /// a usable point.
    /// </summary>
    public Vector3 ThrowHandPos
    {
        get
        {
            if (player == null || player.model == null || null == player.model.throwHand)
            {
                return gameObject.transform.position;
            }

            return player.model.throwHand.transform.position;
        }
    }

    /// <summary>
    /// Returns ePP_NONE before SetPlayer, which makes OnDelay false.
    /// </summary>
    public E_PLAYER_POSITION DefenseRole
    {
        get
        {
            if (player == null)
            {
                return E_PLAYER_POSITION.ePP_NONE;
            }


            return player.playerRole;
        }
    }

    /// <summary>
    /// True only for pitcher and catcher. Catch_Reach_Time adds DDefine.Pitcher_Delay for them and
    /// GetAverageSpeed subtracts the same delay, which keeps the two calculations consistent.
    /// </summary>
    public bool OnDelay
    {
        get
        {
            if (DefenseRole == E_PLAYER_POSITION.ePP_P || DefenseRole == E_PLAYER_POSITION.ePP_C)
            {
                return true;
            }
            return false;
        }
    }

    public bool IsBallHaveState
    {
        get
        {
            if (State == DEFENSE_STATE_TYPE.HaveBall)
            {
                return true;
            }

            if (State == DEFENSE_STATE_TYPE.CatcherCatch)
            {
                return true;
            }

            return false;
        }
    }

    /// <summary>
    /// Maps a stat onto a range. The base is the table default, or zero when defaultData is Max.
    /// The stat's place between minStatusLimit and maxStatusLimit picks a point between base+minAdd
    /// and base+maxAdd. Example with limits 20 and 100, base 5, adds 0 and 2, and stat 60: fMin is
    /// 5, fMax is 7, and val = 5 + 2*40/80 = 6. Nothing clamps the stat, so values outside the
    /// limits extrapolate past the range.
    /// </summary>
    float CalcDefenderStat(float stat, DefaultDefenderData defaultData, AddDefenderData minAddData, AddDefenderData maxAddData)
    {
        float defaultvalue = 0.0f;

        if (defaultData < DefaultDefenderData.Max)
        {
            defaultvalue = DefaultDefenderTBL.GetData(defaultData);
        }

        float minaddvalue = AddDefenderTBL.GetData(minAddData);
        float maxaddvalue = AddDefenderTBL.GetData(maxAddData);

        float fMin = defaultvalue + minaddvalue;
        float fMax = defaultvalue + maxaddvalue;
        float val = fMin + ((fMax - fMin) * (stat - Singleton<GameGlobal>.Inst.minStatusLimit) / (Singleton<GameGlobal>.Inst.maxStatusLimit - Singleton<GameGlobal>.Inst.minStatusLimit));

        // The D_Position attribute, floored at zero, builds two factors that scale some of the
        // results below.
        float position = player.playerAttribute.GetAttrib(Match.PlayerAttributeType.D_Position);
        if (position < 0)
        {
            position = 0;
        }
        float positionSapceVal = 1.0f;
        // Above minStatusLimit the factor runs from the Swift_Min table value to Swift_Max across
        // the stat range. At or below it, the factor runs from Swift_Zero up to Swift_Min over
        // 0..minStatusLimit, so the two pieces meet at Swift_Min with no jump. With limits 20 and
        // 100, a position of 10 lands halfway between Swift_Zero and Swift_Min.
        if (position > Singleton<GameGlobal>.Inst.minStatusLimit)
        {
            fMin = DefaultDefenderTBL.GetData(DefaultDefenderData.DefensePositionPenalty_Swift_Min);
            fMax = DefaultDefenderTBL.GetData(DefaultDefenderData.DefensePositionPenalty_Swift_Max);
            positionSapceVal = fMin + ((fMax - fMin) * (position - Singleton<GameGlobal>.Inst.minStatusLimit) / (Singleton<GameGlobal>.Inst.maxStatusLimit - Singleton<GameGlobal>.Inst.minStatusLimit));
        }
        else
        {
            fMin = DefaultDefenderTBL.GetData(DefaultDefenderData.DefensePositionPenalty_Swift_Zero);
            fMax = DefaultDefenderTBL.GetData(DefaultDefenderData.DefensePositionPenalty_Swift_Min);
            positionSapceVal = fMin + ((fMax - fMin) * (position) / Singleton<GameGlobal>.Inst.minStatusLimit);
        }

        float balanceVal = 1.0f;
        // Same two-piece curve built from the ThrowBallance table entries; only throw-related
        // outputs use it.
        if (position > Singleton<GameGlobal>.Inst.minStatusLimit)
        {
            fMin = DefaultDefenderTBL.GetData(DefaultDefenderData.DefensePositionPenalty_ThrowBallance_Min);
            fMax = DefaultDefenderTBL.GetData(DefaultDefenderData.DefensePositionPenalty_ThrowBallance_Max);
            balanceVal = fMin + ((fMax - fMin) * (position - Singleton<GameGlobal>.Inst.minStatusLimit) / (Singleton<GameGlobal>.Inst.maxStatusLimit - Singleton<GameGlobal>.Inst.minStatusLimit));
        }
        else
        {
            fMin = DefaultDefenderTBL.GetData(DefaultDefenderData.DefensePositionPenalty_ThrowBallance_Zero);
            fMax = DefaultDefenderTBL.GetData(DefaultDefenderData.DefensePositionPenalty_ThrowBallance_Min);
            balanceVal = fMin + ((fMax - fMin) * (position) / Singleton<GameGlobal>.Inst.minStatusLimit);
        }

        // Only catch chances, tough and dynamic top speeds and throw rates get a factor. Every
        // other output, including safe-zone speeds, start speeds, full-speed distance, fence delay
        // and the catcher block add-ons, is returned unscaled.
        switch (defaultData)
        {
            case DefaultDefenderData.CatchProbablityToughZone:
            case DefaultDefenderData.CatchProbablityDynamicZone:
                 val *= positionSapceVal;
                break;
            case DefaultDefenderData.SpeedToughZone:
            case DefaultDefenderData.SpeedDynamicZone:
                val *= positionSapceVal;
                // A tough or dynamic top speed never drops below the current Safe_Zone_Speed. That
                // is why SetupDefenseSpeed computes the safe speed first.
                if (val < Safe_Zone_Speed)
                {
                    val = Safe_Zone_Speed;
                }
                break;
            case DefaultDefenderData.ThrowSpeedDeviationRate:
            case DefaultDefenderData.ThrowSpeedFrontRate:
            case DefaultDefenderData.ThrowSpeedBackRate:
            case DefaultDefenderData.ThrowSpeedForehandRate:
            case DefaultDefenderData.ThrowSpeedBackhandRate:
            case DefaultDefenderData.ThrowMotionTwoStepProb:
            case DefaultDefenderData.ThrowWideProb:
                val *= balanceVal;
                break;
        }

        return val;
    }

    /// <summary>
    /// Stability feeds the safe-zone speeds and the fence delay. Agility feeds the tough and
    /// dynamic zones, the full-speed distance and both catch chances. Safe_Zone_Speed must be
    /// computed before the tough and dynamic speeds because CalcDefenderStat uses it as their
    /// floor; reordering these lines would floor them against the old value.
    /// </summary>
    void SetupDefenseSpeed()
    {
        float stability = player.playerAttribute.GetStat(PlayerDetailStat.D_STABILITY);
        float agility = player.playerAttribute.GetStat(PlayerDetailStat.D_AGILITY);

        Safe_Zone_Speed = CalcDefenderStat(stability, DefaultDefenderData.SpeedSafeZone, AddDefenderData.Add_SpeedSafeZone_Min, AddDefenderData.Add_SpeedSafeZone_Max);
        Safe_Zone_Start_Speed = CalcDefenderStat(stability, DefaultDefenderData.StartSpeedSafeZone, AddDefenderData.Add_StartSpeedSafeZone_Min, AddDefenderData.Add_StartSpeedSafeZone_Max);

        Tough_Zone_Speed = CalcDefenderStat(agility, DefaultDefenderData.SpeedToughZone, AddDefenderData.Add_SpeedToughZone_Min, AddDefenderData.Add_SpeedToughZone_Max);
        Tough_Zone_Start_Speed = CalcDefenderStat(agility, DefaultDefenderData.StartSpeedToughZone, AddDefenderData.Add_StartSpeedToughZone_Min, AddDefenderData.Add_StartSpeedToughZone_Max);

        Dynamic_Zone_Speed = CalcDefenderStat(agility, DefaultDefenderData.SpeedDynamicZone, AddDefenderData.Add_SpeedDynamicZone_Min, AddDefenderData.Add_SpeedDynamicZone_Max);
        Dynamic_Zone_Start_Speed = CalcDefenderStat(agility, DefaultDefenderData.StartSpeedDynamicZone, AddDefenderData.Add_StartSpeedDynamicZone_Min, AddDefenderData.Add_StartSpeedDynamicZone_Max);

        Full_Speed_Reach_Dist = CalcDefenderStat(agility, DefaultDefenderData.FullSpeedReachDist, AddDefenderData.Add_FullSpeedReachDist_Min, AddDefenderData.Add_FullSpeedReachDist_Max);

        Tough_Zone_Chance = CalcDefenderStat(agility, DefaultDefenderData.CatchProbablityToughZone, AddDefenderData.Add_CatchProbablityToughZone_Min, AddDefenderData.Add_CatchProbablityToughZone_Max);
        Dynamic_Zone_Chance = CalcDefenderStat(agility, DefaultDefenderData.CatchProbablityDynamicZone, AddDefenderData.Add_CatchProbablityDynamicZone_Min, AddDefenderData.Add_CatchProbablityDynamicZone_Max);

        Fence_Play_Delay = CalcDefenderStat(stability, DefaultDefenderData.FencePlayDelay, AddDefenderData.Add_FencePlayDelay_Min, AddDefenderData.Add_FencePlayDelay_Max);
    }

    [SerializeField] public float Base_Throw_Speed_KPH = 150.0f;
    [SerializeField] public float Base_Throw_Speed = 30.0f;
    [SerializeField] public float Throw_Speed_Deviation = 5.0f;
    [SerializeField] public float Throw_Front_Speed_Rate = 75.0f;
    [SerializeField] public float Throw_Back_Speed_Rate = 95.0f;
    [SerializeField] public float Throw_ForeHand_Speed_Rate = 70.0f;
    [SerializeField] public float Throw_BackHand_Speed_Rate = 90.0f;
    [SerializeField] public float Throw_TwoStep_Motion_Probability = 7.0f;
    [SerializeField] public float Throw_Wide_Probability = 13.0f;
    [SerializeField] public float Throw_CancelDelay_Probability = 10.0f;

    /// <summary>
    /// Throw power sets the base throw speed, which is converted from km/h to m/s by *1000/3600;
    /// 150 km/h becomes about 41.7 m/s. Throw balance sets the deviation, direction rates and
    /// probabilities. All of these except the catch-delay cancel chance are also scaled by the
    /// position balance factor.
    /// </summary>
    void SetupDefenseThrow()
    {
        float throwpower = player.playerAttribute.GetStat(PlayerDetailStat.D_THROW_POWER);
        float balance = player.playerAttribute.GetStat(PlayerDetailStat.D_THROW_BALANCE);

        Base_Throw_Speed_KPH = CalcDefenderStat(throwpower, DefaultDefenderData.ThrowSpeed, AddDefenderData.Add_ThrowSpeed_Min, AddDefenderData.Add_ThrowSpeed_Max);
        Base_Throw_Speed = Base_Throw_Speed_KPH * 1000.0f / 3600.0f;

        Throw_Speed_Deviation = CalcDefenderStat(balance, DefaultDefenderData.ThrowSpeedDeviationRate, AddDefenderData.Add_ThrowSpeedDeviationRate_Min, AddDefenderData.Add_ThrowSpeedDeviationRate_Max);
        Throw_Front_Speed_Rate = CalcDefenderStat(balance, DefaultDefenderData.ThrowSpeedFrontRate, AddDefenderData.Add_ThrowSpeedFrontRate_Min, AddDefenderData.Add_ThrowSpeedFrontRate_Max);
        Throw_Back_Speed_Rate = CalcDefenderStat(balance, DefaultDefenderData.ThrowSpeedBackRate, AddDefenderData.Add_ThrowSpeedBackRate_Min, AddDefenderData.Add_ThrowSpeedBackRate_Max);
        Throw_ForeHand_Speed_Rate = CalcDefenderStat(balance, DefaultDefenderData.ThrowSpeedForehandRate, AddDefenderData.Add_ThrowSpeedForehandRate_Min, AddDefenderData.Add_ThrowSpeedForehandRate_Max);
        Throw_BackHand_Speed_Rate = CalcDefenderStat(balance, DefaultDefenderData.ThrowSpeedBackhandRate, AddDefenderData.Add_ThrowSpeedBackhandRate_Min, AddDefenderData.Add_ThrowSpeedBackhandRate_Max);
        Throw_TwoStep_Motion_Probability = CalcDefenderStat(balance, DefaultDefenderData.ThrowMotionTwoStepProb, AddDefenderData.Add_ThrowMotionTwoStepProb_Min, AddDefenderData.Add_ThrowMotionTwoStepProb_Max);
        Throw_Wide_Probability = CalcDefenderStat(balance, DefaultDefenderData.ThrowWideProb, AddDefenderData.Add_ThrowWideProb_Min, AddDefenderData.Add_ThrowWideProb_Max);
        Throw_CancelDelay_Probability = CalcDefenderStat(balance, DefaultDefenderData.ThrowCatchDelayCancelProb, AddDefenderData.Add_ThrowCatchDelayCancel_Min, AddDefenderData.Add_ThrowCatchDelayCancel_Max);
        
    }

    public float Catcher_Block_Probability = 0.0f;

    /// <summary>
    /// Block chance is the table base plus two add-ons. Passing DefaultDefenderData.Max makes
    /// CalcDefenderStat use a zero base and no position factor, so each add-on is purely the
    /// stability or catcher-competence interpolation between its min and max table values.
    /// </summary>
    void SetupCatcherStat()
    { 
        Catcher_Block_Probability = DefaultDefenderTBL.GetData(DefaultDefenderData.CatcherPastballBlockPer);
        
        float stabil = player.playerAttribute.GetStat(PlayerDetailStat.D_STABILITY);
        float stabilCatcherStat = CalcDefenderStat(stabil, DefaultDefenderData.Max, AddDefenderData.Add_PastballBlockPerStability_Min, AddDefenderData.Add_PastballBlockPerStability_Max);

        float CatcherCom = player.playerBase.GetPositionStat(PlayerPosition.C);
        float CatcherComStatVal = CalcDefenderStat(CatcherCom, DefaultDefenderData.Max, AddDefenderData.Add_PastballBlockPerCompetence_Min, AddDefenderData.Add_PastballBlockPerCompetence_Max);

        Catcher_Block_Probability += stabilCatcherStat + CatcherComStatVal;
   }

    /// <summary>
    /// While CheckOutSide is true, Update compares each step's foot position with
    /// CheckOutSideBeforePos, the last position found to be inside.
    /// </summary>
    public bool CheckOutSide = false;
    public Vector3 CheckOutSideBeforePos = Vector3.zero;

    /// <summary>
    /// Ends the out-of-bounds guard and hands movement back to root motion. Called by the 5-second
    /// timer set on HitCatch, by Reset and by SetReady.
    /// </summary>
    void DeactiveCheckOutSide()
    {
        CheckOutSide = false;

        if (null != animator)
        {
            animator.applyRootMotion = true;

        }
    }

    /// <summary>
    /// Cleans up acts and triggers that would conflict with the trigger just fired. Idle, RunStop
    /// and CatchWait clear a pending Run trigger. Run cancels unstarted CatchEnd animations.
    /// ThrowCatch cancels every unstarted animation act scheduled at time -1 or later. HitCatch
    /// clears both Run and RunStop.
    /// </summary>
    void CheckRemoveAnimation(string Trigger)
    {
        switch (Trigger)
        {
            case "Idle":
                {
                    ResetTrigger("Run");
                    break;
                }
            case "RunStop":
                {
                    ResetTrigger("Run");
                    break;
                }
            case "Run":
                {
                    RemoveActAnimation("CatchEnd");
                    break;
                }
            case "ThrowCatch":
                {
                    ClearNotStartAct(D_ACT_TYPE.Animation, -1.0f);
                    break;
                }
            case "CatchWait":
                {
                    ResetTrigger("Run");
                    break;
                }
            case "HitCatch":
                {
                    ResetTrigger("Run");
                    ResetTrigger("RunStop");
                    break;
                }

        }

    }

    /// <summary>
    /// HitCatch starts the out-of-bounds guard from the current foot position and schedules
    /// DeactiveCheckOutSide after 5 seconds. GoDugOut on the pitcher starts a 5-second foot-height
    /// correction, the same as ActiveFeetCheck(5.0f).
    /// </summary>
    void CheckOutSideTrigger(string Trigger)
    {
        switch (Trigger)
        {
            case "HitCatch":
                CheckOutSide = true;
                CheckOutSideBeforePos = FootStepPos;
                DInvokeManager.Invoke("DeactiveCheckOutSide", DeactiveCheckOutSide, 5.0f);

                break;
            case "GoDugOut":
                {
                    if (DefenseRole == E_PLAYER_POSITION.ePP_P)
                    {
                        bActivateFeetCheck = true;
                        FeetCheckTimerTotal = 5.0f;
                        FeetCheckTimerTick = 0.0f;
                    }
                    break;
                }
        }

    }

    /// <summary>
    /// On Throw, hands the ball to the model's throw hand through attachBall, so both attachBall
    /// and the model must be set.
    /// </summary>
    void CheckAttachBall(string Trigger)
    {
        switch (Trigger)
        {
            case "Throw":
            {
                    attachBall(GetPlayer().model.throwHand, transform);
                    break;
            }
        }
    }

    /// <summary>
    /// Runs after an animation act fires its trigger, in this order: guard or foot check first,
    /// then act cleanup, then ball attach.
    /// </summary>
    void CheckAfterAniTrigger(string Trigger)
    {
        CheckOutSideTrigger(Trigger);
        CheckRemoveAnimation(Trigger);
        CheckAttachBall(Trigger);
    }

    /// <summary>
    /// Unity's per-frame callback does nothing here beyond the null check. The per-step work lives
    /// in the Update(float, BallPhysics) overload, which the owner of this fielder drives.
    /// </summary>
    public void Update()
    {
        if (player == null)
        {
            return;
        }
    }

    /// <summary>
    /// Top fence-play reaction delay, derived from stability. FencePlay_Reach_Time scales it up
    /// from zero by the hit force.
    /// </summary>
    [SerializeField] float Fence_Play_Delay;

    /// <summary>
    /// Rebases unfinished acts onto a new time origin by subtracting CurTime. For example, an
    /// animation at StartTime 2.5 with CurTime 1.0 moves to 1.5. Ended acts and the other act types
    /// (stand-turn, head look, catch walk, rotation-to-ball) keep their times.
    /// </summary>
    public void ReCalcCurTime(float CurTime)
    {
        for (int i = 0; i < ActList.Count; i++)
        {
            if (ActList[i].End)
            {
                continue;
            }

            switch (ActList[i].type)
            {
                case D_ACT_TYPE.Animation:
                    {
                        DActAnimation act = ActList[i] as DActAnimation;
                        if (act != null)
                        {
                            act.StartTime -= CurTime;
                        }
                    }
                    break;
                case D_ACT_TYPE.Move:
                    {
                        DActMove move = ActList[i] as DActMove;
                        if (move != null)
                        {
                            move.ReCalcCurTime(CurTime);
                        }
                    }
                    break;
                case D_ACT_TYPE.Rotation:
                    {
                        DActRotation rot = ActList[i] as DActRotation;
                        if (rot != null)
                        {
                            rot.ReCalcCurTime(CurTime);
                        }
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// Advances one step at time fTime in this order: the player, the out-of-bounds guard, the
    /// foot-height timer, then every unfinished act in list order. Ball may be null, in which case
    /// rotation-to-ball and head-look acts are skipped for the step.
    /// </summary>
    public void Update(float fTime, BallPhysics Ball)
    {
        if (GetPlayer() == null)
        {
            return;
        }

        player.Update();

        if (CheckOutSide)
        {
            // If the move from the last inside position to the current one goes outside, the
            // fielder is snapped back and root motion is turned off so the animation stops pushing
            // it out. Otherwise the current spot becomes the new fallback.
            if (Match.MatchUtility.Move_PlayerPos_Check_Outside(CheckOutSideBeforePos, FootStepPos))
            {
                SetPosition(CheckOutSideBeforePos);
                if (null != animator)
                {
                    animator.applyRootMotion = false;
                }
            }
            else
            {
                CheckOutSideBeforePos = FootStepPos;
            }
        }
        if (bActivateFeetCheck)
        {
            // Uses Unity's frame delta, not fTime. Each time more than 0.016 s has built up, the
            // height is corrected and that amount is subtracted from the total. At 60 fps nearly
            // every frame corrects; at 120 fps about every second frame does. The check ends once
            // the total goes below zero.
            FeetCheckTimerTick += Time.deltaTime;

            if (FeetCheckTimerTick > 0.016f)
            {
                GetPlayer().model.UpdateYPositionByFootStep();

                FeetCheckTimerTotal -= FeetCheckTimerTick;
                FeetCheckTimerTick = 0.0f;
            }

            if (FeetCheckTimerTotal < 0.0f)
            {
                bActivateFeetCheck = false;
            }
        }

        // At most one animation act fires per step. Once one fires, later animation acts are not
        // updated until the next call, so their triggers cannot overwrite it in the same frame.
        bool bAnimationActive = false;
        for (int i = 0; i < ActList.Count; i++)
        {
            if (ActList[i].End)
            {
                continue;
            }

            switch (ActList[i].type)
            {
                case D_ACT_TYPE.Animation:
                    {
                        if (bAnimationActive == false)
                        {
                            DActAnimation act = ActList[i] as DActAnimation;
                            if (act != null && act.Update(fTime, LogTrigger))
                            {
                                // Firing an animation ends any running stand-turn before the
                                // trigger's side effects run; those side effects may cancel other
                                // acts or attach the ball.
                                AddActStandAndTurn(false);
                                bAnimationActive = true;
                                CheckAfterAniTrigger(act.Trigger);
                            }
                        }
                    }
                    break;
                case D_ACT_TYPE.Move:
                    {
                        DActMove move = ActList[i] as DActMove;
                        // When a move reports true, every stand-turn act is flagged ended, whether
                        // it has started or not.
                        if (move != null && move.Update(fTime))
                        {
                            RemoveStandAndTurn();
                        }
                    }
                    break;
                case D_ACT_TYPE.Rotation:
                    {
                        DActRotation rot = ActList[i] as DActRotation;
                        if (rot != null)
                        {
                            rot.Update(fTime);
                        }
                    }
                    break;
                case D_ACT_TYPE.RotationToBall:
                    {
                        if (null != Ball)
                        {
                            DActRotationToBall rot = ActList[i] as DActRotationToBall;
                            if (rot != null)
                            {
                                rot.Update(fTime, Ball.GetPosition());
                            }
                        }
                    }
                    break;
                case D_ACT_TYPE.StandTurn:
                    {
                        DActStandTurn ST = ActList[i] as DActStandTurn;
                        // When a stand-turn reports true, a rotation toward the ball or catcher
                        // point is scheduled DDefine.Stand_Turn_Rotate_StartTime later. The
                        // rotation is appended to ActList, and because the loop rereads Count, it
                        // is visited later in this same pass.
                        if (ST != null && ST.Update(fTime, ballOrCatcherPos(), GetPlayer().isLeftHand))
                        {
                            AddActRotation(fTime + DDefine.Stand_Turn_Rotate_StartTime, DDefine.Stand_Turn_Rotate_Duration, FootStepPos, ballOrCatcherPos(), false, false, false);
                        }
                    }
                    break;
                case D_ACT_TYPE.HeadLook:
                    {
                        DActHeadLook ST = ActList[i] as DActHeadLook;
                        if (ST != null && null != Ball)
                        {
                            ST.Update(fTime, Ball.GetPosition());
                        }
                    }
                    break;
                case D_ACT_TYPE.CatchWalk:
                    {
                        DActCatchWalk CatchWalk = ActList[i] as DActCatchWalk;
                        // On a true result the model's height is re-seated on its feet. If the
                        // walk asked for a turn, a 0.1-second rotation toward RotateTargetPos is
                        // queued once and the request is cleared.
                        if (CatchWalk.Update(fTime, ballOrCatcherPos(), GetPlayer().isLeftHand))
                        {
                            player.model.UpdateYPositionByFootStep();

                            if (CatchWalk.shouldRotate)
                            {
                                AddActRotation(fTime, 0.1f, FootStepPos, CatchWalk.RotateTargetPos);
                                CatchWalk.shouldRotate = false;
                            }
                        }
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// Returns the fielder to a between-plays state. StopHeadLookAt runs before the list is cleared
    /// because it ends head-look acts and disables the look components. Pass resetFeetCheck as
    /// false to let a running foot correction finish.
    /// </summary>
    public void Reset(bool resetFeetCheck = true)
    {
        State = DEFENSE_STATE_TYPE.None;
        StateEndTime = 0.0f;
        StateParameter = 0;

        BestHustleTime = float.MaxValue;
        BestBackupTime = float.MaxValue;


        StopHeadLookAt();

        if (resetFeetCheck)
        {
            bActivateFeetCheck = false;
            FeetCheckTimerTotal = 0.0f;
            FeetCheckTimerTick = 0.0f;
        }
        ActList.Clear();
        DeactiveCheckOutSide();
        CheckOutSideBeforePos = Vector3.zero;
    }

    /// <summary>
    /// Speed grows linearly with distance, from the zone's start speed to its top speed, and
    /// reaches top speed at Full_Speed_Reach_Dist. Mathf.Lerp clamps, so longer runs stay at top
    /// speed. With start 1, top 5 and reach 10, a 5 m run gives 3 m/s.
    /// </summary>
    public float Safe_Speed_By_Dist(float fDist)
    {
        return Mathf.Lerp(Safe_Zone_Start_Speed, Safe_Zone_Speed, fDist / Full_Speed_Reach_Dist);
    }

    /// <summary>
    /// Same ramp indexed by time: full speed is taken to arrive after Full_Speed_Reach_Dist / top
    /// speed seconds. With reach 10 and top 5 that is 2 s, so 1 s into the run gives 3 m/s for a
    /// start speed of 1.
    /// </summary>
    public float Safe_Speed_By_Time(float fTime)
    {
        float fFullRangeTime = Full_Speed_Reach_Dist / Safe_Zone_Speed;
        return Mathf.Lerp(Safe_Zone_Start_Speed, Safe_Zone_Speed, fTime / fFullRangeTime);
    }

    public float Tough_Speed_By_Dist(float fDist)
    {
        return Mathf.Lerp(Tough_Zone_Start_Speed, Tough_Zone_Speed, fDist / Full_Speed_Reach_Dist);
    }

    public float Tough_Speed_By_Time(float fTime)
    {
        float fFullRangeTime = Full_Speed_Reach_Dist / Tough_Zone_Speed;
        return Mathf.Lerp(Tough_Zone_Start_Speed, Tough_Zone_Speed, fTime / fFullRangeTime);
    }

    public float Dynamic_Speed_By_Dist(float fDist)
    {
        return Mathf.Lerp(Dynamic_Zone_Start_Speed, Dynamic_Zone_Speed, fDist / Full_Speed_Reach_Dist);
    }

    /// <summary>
    /// Convenience overload that discards the intermediate fence-play results.
    /// </summary>
    public float FencePlay_Reach_Time(float FenceHitTime, float FenceHitForce, Vector3 FenceImpactPos, Vector3 StartPos, Vector3 TargetPos)
    {
        Vector3 fencePlay1Pos;
        float fencePlay1StopTime, fencePlayDelay;

        return FencePlay_Reach_Time(FenceHitTime, FenceHitForce, FenceImpactPos, StartPos, TargetPos, out fencePlay1Pos, out fencePlay1StopTime, out fencePlayDelay);
    }

    /// <summary>
    /// Estimates when the fielder reaches TargetPos after playing the ball off the fence, on the
    /// ground plane only. The first leg runs to a spot offset from the impact point in the
    /// target-to-start direction, farther for harder hits. If that leg cannot finish 0.3 s before
    /// the fence hit, it is cut short at whatever point tough-zone speed reaches along
    /// start-to-target. The result is the hit time plus a force-scaled delay plus the second leg to
    /// TargetPos. The first leg's stop point and time come back through the out parameters.
    /// </summary>
    public float FencePlay_Reach_Time(float FenceHitTime, float FenceHitForce, Vector3 FenceImpactPos, Vector3 StartPos, Vector3 TargetPos, out Vector3 fencePlay1Pos, out float fencePlay1StopTime, out float fencePlayDelay)
    {
        // 플레이어와 타겟위치의 높낮이는 고려하지 않습니다.
        StartPos.y = TargetPos.y = FenceImpactPos.y = 0;

        // 0 at FencePlayMinDistForce and 1 at FencePlayMaxDistForce. The Lerp calls clamp it, so
        // forces beyond either end behave like that end.
        float forceRate = (FenceHitForce - DDefine.FencePlayMinDistForce) / (DDefine.FencePlayMaxDistForce - DDefine.FencePlayMinDistForce);

        float fencePlay1DistFromStart = Mathf.Lerp(DDefine.FencePlayMinDist, DDefine.FencePlayMaxDist, forceRate);

        {
            fencePlay1Pos = FenceImpactPos + fencePlay1DistFromStart * Vector3.Normalize(StartPos - TargetPos);

            float fencePlay1Dist = Vector3.Distance(fencePlay1Pos, StartPos);                            // Distance
            fencePlay1StopTime = fencePlay1Dist / Tough_Speed_By_Dist(fencePlay1Dist);

            float fenceHitTimeForPlay = FenceHitTime - 0.3f;
            // Example: FenceHitTime 3 gives a 2.7 s budget. A first leg that needs 4 s is replaced
            // by the distance covered in 2.7 s at the time-based tough speed, and the stop time
            // becomes 2.7.
            if (fencePlay1StopTime > fenceHitTimeForPlay)
            {
                fencePlay1Dist = Tough_Speed_By_Time(fenceHitTimeForPlay) * fenceHitTimeForPlay;
                fencePlay1Pos = StartPos + fencePlay1Dist * Vector3.Normalize(TargetPos - StartPos);

                fencePlay1StopTime = fenceHitTimeForPlay;
            }

            float fencePlay2Dist = Vector3.Distance(fencePlay1Pos, TargetPos);
            float fencePlay2MoveTime = fencePlay2Dist / Tough_Speed_By_Dist(fencePlay2Dist);

            fencePlayDelay = Mathf.Lerp(0.0f, Fence_Play_Delay, forceRate);

            // The first-leg time is not part of this sum; the second leg is timed from the fence
            // hit plus the reaction delay.
            return FenceHitTime + fencePlayDelay + fencePlay2MoveTime;
        }
    }

    /// <summary>
    /// Time to run from StartPos to TargetPos: the distance divided by a distance-ramped speed.
    /// bSafeSpeed selects the safe zone ahead of everything else; otherwise bMaxSpeed selects
    /// dynamic (true) or tough (false). Pitcher and catcher add DDefine.Pitcher_Delay. Distance is
    /// measured in 3D here, unlike the zone tests, which flatten Y. Example: 10 m with dynamic
    /// start 1.75, top 8.5 and reach 10 gives 8.5 m/s and about 1.18 s.
    /// </summary>
    public float Catch_Reach_Time(Vector3 StartPos, Vector3 TargetPos, bool bMaxSpeed = true, bool calcDirSpeedRate = false, bool bSafeSpeed = false)
    {
        float Dist = Vector3.Distance(StartPos, TargetPos);
        if (Dist < 0.0f)
        {
            return DDefine.CatchReactionTime;
        }

        float Speed = 0;

        if (bSafeSpeed)
        {
            Speed = Safe_Speed_By_Dist(Dist);
        }
        else if (bMaxSpeed == false)
        {
            Speed = Tough_Speed_By_Dist(Dist);
        }
        else
        {
            Speed = Dynamic_Speed_By_Dist(Dist);
        }

        float CatchSpeed = 0.0f;
        DEFENSE_DIRECTION toWhere;

        if (calcDirSpeedRate)
        {
            CatchSpeed = 0.0f;
            toWhere = DPlayerFunc.CalcDirection(Vector3.Normalize(-StartPos), player.isLeftHand, TargetPos - StartPos, out CatchSpeed);
        }

        float Reach_Time = Dist / Speed;

        if (OnDelay)
        {
            Reach_Time += DDefine.Pitcher_Delay;
        }

        return Reach_Time;
    }

    /// <summary>
    /// Mirrors Catch_Reach_Time's delay handling: for pitcher and catcher the delay is taken off
    /// Time before dividing. Time must therefore exceed Pitcher_Delay for them, and be positive for
    /// everyone else, to give a finite speed.
    /// </summary>
    public float GetAverageSpeed(Vector3 StartPos, Vector3 TargetPos, float Time)
    {
        float fSpeedVal;

        if (OnDelay)
        {
            fSpeedVal = Vector3.Distance(StartPos, TargetPos) / (Time - DDefine.Pitcher_Delay);
        }
        else
        {
            fSpeedVal = Vector3.Distance(StartPos, TargetPos) / Time;
        }
        return fSpeedVal;
    }

    /// <summary>
    /// Tough zone means the speed needed to arrive in Time beats the safe ramp at that distance but
    /// not the tough ramp, using flattened positions. Example for a 10 m run with reach 10, safe
    /// top 5 and tough top 8: needing 6 m/s is tough, 9 m/s is dynamic, and 4 m/s is neither.
    /// </summary>
    public bool IsToughZone(Vector3 StartPos, Vector3 TargetPos, float Time)
    {
        TargetPos.y = StartPos.y = 0;

        float fSpeedVal = GetAverageSpeed(StartPos, TargetPos, Time);

        if (fSpeedVal > Safe_Speed_By_Dist(Vector3.Distance(StartPos, TargetPos)) && fSpeedVal <= Tough_Speed_By_Dist(Vector3.Distance(StartPos, TargetPos)))
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Any speed faster than the tough ramp counts as dynamic; there is no upper limit.
    /// </summary>
    public bool IsDynamicZone(Vector3 StartPos, Vector3 TargetPos, float Time)
    {
        TargetPos.y = StartPos.y = 0;

        float fSpeedVal = GetAverageSpeed(StartPos, TargetPos, Time);

        if (fSpeedVal > Tough_Speed_By_Dist(Vector3.Distance(StartPos, TargetPos)))
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Picks the ready pose. A pitcher with isLeftHand uses pose 2 when LHValue is under 90 and
    /// LRValue is positive, or when LHValue is 90 or more and LRValue is negative. A right-handed
    /// pitcher uses the opposite signs, and any other pitcher case, including LRValue exactly 0,
    /// stays on pose 1. Catcher is 11, infielders 21 (third base 22) and outfielders 23. A positive
    /// forceID overrides the value. bForce jumps straight to the matching Animator state; otherwise
    /// the DefenseReady trigger lets the controller transition.
    /// </summary>
    public void SetReady(float LRValue, float LHValue, bool bForce = true, int forceID = -1)
    {
        int ReadyValue = 1;
        switch (DefenseRole)
        {
            case E_PLAYER_POSITION.ePP_P:
                {
                    if (player.isLeftHand)
                    {
                        if (LHValue < 90)
                        {
                            if (LRValue > 0)
                            {
                                ReadyValue = 2;
                            }

                        }
                        else if (LRValue < 0)
                        {
                            ReadyValue = 2;
                        }
                    }
                    else
                    {
                        if (LHValue < 90)
                        {
                            if (LRValue < 0)
                            {
                                ReadyValue = 2;
                            }
                        }
                        else if (LRValue > 0)
                        {
                            ReadyValue = 2;
                        }
                    }

                    SetParameter("DefenseReadyType", ReadyValue);

                    ActiveFeetCheck(5.0f);
                }
                break;
            // The catcher branch sets no DefenseReadyType parameter unless forceID supplies one;
            // the value 11 is used only for the direct Play.
            case E_PLAYER_POSITION.ePP_C:
                {
                    ReadyValue = 11;
                }
                break;
            default:
                {
                    if (GetPlayer().isInfielder)
                    {
                        ReadyValue = 21;
                        if (DefenseRole == E_PLAYER_POSITION.ePP_3B)
                        {
                            ReadyValue = 22;
                        }
                    }
                    else
                    {
                        ReadyValue = 23;
                    }

                    SetParameter("DefenseReadyType", ReadyValue);
                }
                break;
        }
        // A forced ID outside the six known values still sets the parameter, but with bForce no
        // state is played directly.
        if (forceID > 0)
        {
            ReadyValue = forceID;
            SetParameter("DefenseReadyType", forceID);
        }
        SetParameterBool("LeftHand", player.isLeftHand);
        SetParameterBool("Infielder", player.isInfielder);

        if (bForce)
        {
            switch (ReadyValue)
            {
                case 1:
                    player.animator.animator.Play("DEFENDER.PITCHER.P_DEFENSE.P_defense_ready_1");
                    break;
                case 2:
                    player.animator.animator.Play("DEFENDER.PITCHER.P_DEFENSE.P_defense_ready_2");
                    break;
                case 11:
                    player.animator.animator.Play("DEFENDER.CATCHER.C_DEFENSE.HD_defense_ready_1");
                    break;
                case 21:
                    player.animator.animator.Play("DEFENDER.DEFENSE.READY.INFIELDER_READY1");
                    break;
                case 22:
                    player.animator.animator.Play("DEFENDER.DEFENSE.READY.INFIELDER_READY2");
                    break;
                case 23:
                    player.animator.animator.Play("DEFENDER.DEFENSE.READY.OUTFIELDER_READY1");
                    break;

            }
        }
        else
        {
            SetTrigger("DefenseReady");
        }

        // Readying always ends any out-of-bounds guard and restores root motion.
        DeactiveCheckOutSide();
    }
    /// <summary>
    /// Goes through the model's SetPosition when a model is bound; otherwise moves this transform.
    /// Move acts use this as their setter, and the out-of-bounds snap-back uses it too.
    /// </summary>
    public void SetPosition(Vector3 vPos)
    {
        if (base.gameObject == null)
        {
            return;
        }

        if (LogTrigger)
        {
            Debug.LogFormat("Set Pos {0}", vPos);
        }

        if (GetPlayer() == null || GetPlayer().model == null)
        {
            base.gameObject.transform.position = vPos;
        }
        else
        {
            GetPlayer().model.SetPosition(vPos);
        }
    }

    /// <summary>
    /// Always rotates this object's transform, even when a model is bound.
    /// </summary>
    public void SetRotation(Quaternion rotation)
    {
        if (base.gameObject == null)
        {
            return;
        }

        base.gameObject.transform.rotation = rotation;
    }

    public void CrossFadeInFixedTime(string stateName, float fixedTransitionDuration, int layer, float fixedTimeOffset)
    {
        if (player == null || player.animator == null || player.animator.parameter == null)
        {
            return;
        }
        player.animator.parameter.CrossFadeInFixedTime(stateName, fixedTransitionDuration, layer, fixedTimeOffset);
    }

    /// <summary>
    /// The trigger helpers do nothing until the player's animator parameter wrapper exists. The
    /// Set/GetParameter helpers below have no such check and require it to be present.
    /// </summary>
    public void SetTrigger(string Trigger)
    {
        if (player == null || player.animator == null || player.animator.parameter == null)
        {
            return;
        }
        player.animator.parameter.SetTrigger(Trigger);
    }

    public void ResetTrigger(string Trigger)
    {
        if (player == null || player.animator == null || player.animator.parameter == null)
        {
            return;
        }
        player.animator.parameter.ResetTrigger(Trigger);
    }

    public void SetParameter(string parameter, int value)
    {
        player.animator.parameter.SetInt(parameter, value);
    }

    public int GetParameter(string parameter)
    {
        return player.animator.parameter.GetInt(parameter);
    }


    public void SetParameterBool(string parameter, bool value)
    {
        player.animator.parameter.SetBool(parameter, value);
    }

    public void SetParameterFloat(string parameter, float value)
    {
        player.animator.parameter.SetFloat(parameter, value);
    }

    public void ActLock(bool bLock)
    {


    }
    /// <summary>
    /// Force-ends every move act, started or not; other act types are untouched.
    /// </summary>
    public void ClearMovemet()
    {
        for (int i = 0; i < ActList.Count; i++)
        {
            if (ActList[i].type != D_ACT_TYPE.Move)
            {
                continue;
            }


            DActMove move = ActList[i] as DActMove;
            if (move != null)
            {
                move.ForceEnd();
            }
        }
    }
    /// <summary>
    /// Cancels acts of one type, or of every type when type is None. Animation and head-look acts
    /// are cancelled only if they have not started and are scheduled at or after fTime. Rotations
    /// are cancelled if they start after fTime or are still running at fTime. Stand-turn,
    /// walk-around and catch-walk acts are cancelled unconditionally. With the default fTime of -1,
    /// any unstarted animation with a non-negative start time qualifies.
    /// </summary>
    public void ClearNotStartAct(D_ACT_TYPE type = D_ACT_TYPE.None, float fTime = -1.0f)
    {
        for (int i = 0; i < ActList.Count; i++)
        {
            if (type != D_ACT_TYPE.None && type != ActList[i].type)
            {
                continue;
            }

            switch (ActList[i].type)
            {
                case D_ACT_TYPE.Animation:
                    {
                        DActAnimation act = ActList[i] as DActAnimation;
                        if (act != null)
                        {
                            if (act.StartTime >= fTime)
                            {
                                if (act.Start == false)
                                {
                                    act.End = true;
                                }
                            }
                        }
                    }
                    break;
                case D_ACT_TYPE.Move:
                    {
                        DActMove move = ActList[i] as DActMove;
                        {
                            if (move != null)
                            {
                            }
                        }
                    }
                    break;
                case D_ACT_TYPE.Rotation:
                    {
                        DActRotation rot = ActList[i] as DActRotation;
                        if (rot != null)
                        {
                            if (rot.StartTime > fTime || (rot.StartTime <= fTime && rot.fTargetTime > fTime))
                            {
                                rot.End = true;
                            }
                        }
                    }
                    break;
                case D_ACT_TYPE.StandTurn:
                    {
                        DActStandTurn ST = ActList[i] as DActStandTurn;
                        if (ST != null)
                        {
                            ST.End = true;
                        }
                    }
                    break;
                case D_ACT_TYPE.HeadLook:
                    {
                        DActHeadLook headlook = ActList[i] as DActHeadLook;
                        if (headlook != null)
                        {
                            if (headlook.StartTime >= fTime)
                            {
                                if (headlook.Start == false)
                                {
                                    headlook.End = true;
                                }
                            }
                        }
                    }
                    break;
                case D_ACT_TYPE.WalkAround:
                    {
                        DActWalkAround ST = ActList[i] as DActWalkAround;
                        if (ST != null)
                        {
                            ST.End = true;
                        }
                    }
                    break;
                case D_ACT_TYPE.CatchWalk:
                    {
                        DActCatchWalk CatchWalk = ActList[i] as DActCatchWalk;
                        if (CatchWalk != null)
                        {
                            CatchWalk.End = true;
                        }
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// Accelerating move: passes true and the fielder's Full_Speed_Reach_Dist so the act can ramp
    /// up, whereas AddActMove passes false and 0. Both read position through GetFootStepPos and
    /// write it through SetPosition.
    /// </summary>
    public void AddActMoveAccel(float StartTime, float EndTime, Vector3 startPos, Vector3 endPos, bool bAtStartTimePos = false)
    {
        DActMove move = new DActMove();
        move.GetPos = GetFootStepPos;
        move.SetPos = SetPosition;
        move.Setup(StartTime, EndTime, startPos, endPos, bAtStartTimePos, true, Full_Speed_Reach_Dist);
        ActList.Add(move);
    }

    public void AddActMove(float StartTime, float EndTime, Vector3 startPos, Vector3 endPos, bool bAtStartTimePos = false)
    {
        DActMove move = new DActMove();
        move.GetPos = GetFootStepPos;
        move.SetPos = SetPosition;
        move.Setup(StartTime, EndTime, startPos, endPos, bAtStartTimePos, false, 0.0f);
        ActList.Add(move);
    }

    /// <summary>
    /// Heights are flattened so the turn is only around the vertical axis. For throws, handedness
    /// is passed unchanged, or inverted when bReverseThrow is set. bForceOrigPos only applies to
    /// non-throw turns.
    /// </summary>
    public void AddActRotation(float StartTime, float Durtation, Vector3 origPos, Vector3 targetPos, bool bThrow = false, bool bForceOrigPos = false, bool bReverseThrow = false)
    {
        origPos.y = targetPos.y = 0.0f;

        DActRotation act = new DActRotation();
        act.SetTarget(gameObject.transform);
        act.GetPos = GetFootStepPos;

        if (bThrow)
        {
            act.ReserveRotate(origPos, targetPos, Durtation, StartTime, true, !bReverseThrow ? GetPlayer().isLeftHand : !GetPlayer().isLeftHand);
        }
        else
        {
            act.ReserveRotate(origPos, targetPos, Durtation, StartTime, false, GetPlayer().isLeftHand, bForceOrigPos);
        }
        ActList.Add(act);
    }

    public void AddActRotationToBall(float StartTime, float Durtation)
    {
        DActRotationToBall rot = new DActRotationToBall();
        rot.Setup(gameObject.transform, StartTime, Durtation);
        ActList.Add(rot);
    }

    /// <summary>
    /// Queues a trigger at StartTime with up to two int parameters. An empty name skips that
    /// parameter, so a -1 default is never applied by itself.
    /// </summary>
    public void AddActAnimation(float StartTime, string Trigger, string param1 = "", int value1 = -1, string param2 = "", int value2 = -1)
    {
        DActAnimation act = new DActAnimation();
        act.SetTrigger = SetTrigger;
        act.SetParameter = SetParameter;
        act.StartTime = StartTime;
        act.Trigger = Trigger;
        if (param1.Length > 0)
        {
            act.Parameter.Add(param1, value1);
        }
        if (param2.Length > 0)
        {
            act.Parameter.Add(param2, value2);
        }

        ActList.Add(act);
    }

    /// <summary>
    /// Requires the new head-look component. If head-look acts already exist, each one is set up
    /// again with the new window and weight instead of a new act being added.
    /// </summary>
    public void AddHeadLook(float StartTime, float EndTime, float weight)
    {
        if (player == null || player.model == null || null == player.model.NewHeadLookComponent)
        {
            return;
        }

        bool bExist = false;
        for (int i = 0; i < ActList.Count; i++)
        {
            if (ActList[i].type == D_ACT_TYPE.HeadLook)
            {
                DActHeadLook headlook = ActList[i] as DActHeadLook;
                if (headlook != null)
                {
                    headlook.GetPlayerPos = GetFootStepPos;
                    headlook.Setup(player.model.NewHeadLookComponent, player.model.HeadLookComponent, StartTime, EndTime, weight);
                }
                bExist = true;
            }
        }

        if (!bExist)
        {
            DActHeadLook headlook = new DActHeadLook();
            headlook.GetPlayerPos = GetFootStepPos;
            headlook.Setup(player.model.NewHeadLookComponent, player.model.HeadLookComponent, StartTime, EndTime, weight);
            ActList.Add(headlook);
        }
    }

    /// <summary>
    /// Ends every head-look act and also disables both head-look components directly, so the look
    /// stops even when no act was queued.
    /// </summary>
    public void StopHeadLookAt()
    {
        for (int i = 0; i < ActList.Count; i++)
        {
            if (ActList[i].type == D_ACT_TYPE.HeadLook)
            {
                DActHeadLook headlook = ActList[i] as DActHeadLook;
                if (headlook != null)
                {
                    headlook.SetEnd();
                }
            }
        }

        if (player != null && player.model != null && null != player.model.HeadLookComponent)
        {
            player.model.HeadLookComponent.enabled = false;
        }
        if (player != null && player.model != null && null != player.model.NewHeadLookComponent)
        {
            player.model.NewHeadLookComponent.enabled = false;
        }
    }

    /// <summary>
    /// Only unstarted animation acts with a matching trigger are cancelled; one that is already
    /// running continues.
    /// </summary>
    public void RemoveActAnimation(string Trigger)
    {

        for (int i = 0; i < ActList.Count; i++)
        {
            if (ActList[i].type != D_ACT_TYPE.Animation)
            {
                continue;
            }

            DActAnimation act = ActList[i] as DActAnimation;
            if (act != null && act.Start == false)
            {
                if (act.Trigger == Trigger)
                {
                    act.End = true;
                }
            }
        }
    }

    /// <summary>
    /// True only while a stand-turn has started and not ended; a queued stand-turn does not count.
    /// </summary>
    public bool IsStandTurnOnPlay()
    {
        for (int i = 0; i < ActList.Count; i++)
        {
            if (ActList[i].Start && !ActList[i].End)
            {
                if (ActList[i].type == D_ACT_TYPE.StandTurn)
                {
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Ends every stand-turn act, queued or running, unlike AddActStandAndTurn(false), which ends
    /// only started ones.
    /// </summary>
    public void RemoveStandAndTurn()
    {
        for (int i = 0; i < ActList.Count; i++)
        {
            if (ActList[i].type == D_ACT_TYPE.StandTurn)
            {
                ActList[i].End = true;
            }
        }
    }

    /// <summary>
    /// With bActive, every existing stand-turn act is set up again at StartTime whatever its state;
    /// if none exists, a new one is added and wired to the trigger and float-parameter helpers.
    /// With bActive false, only started, unfinished stand-turns end, and queued ones stay.
    /// </summary>
    public void AddActStandAndTurn(bool bActive , float StartTime = -1.0f)
    {
        if (bActive)
        {
            bool bExist = false;
            for (int i = 0; i < ActList.Count; i++)
            {
                if (ActList[i].type == D_ACT_TYPE.StandTurn)
                {
                    DActStandTurn ST = ActList[i] as DActStandTurn;
                    if (ST != null)
                    {
                        ST.Setup(StartTime, base.gameObject.transform);
                    }

                    bExist = true;
                }

            }

            if (!bExist)
            {
                DActStandTurn ST = new DActStandTurn();
                ST.Setup(StartTime, base.gameObject.transform);
                ST.SetTrigger = SetTrigger;
                ST.SetParameter = SetParameterFloat;
                ActList.Add(ST);
            }

        }
        else
        {
            for (int i = 0; i < ActList.Count; i++)
            {
                if (ActList[i].type == D_ACT_TYPE.StandTurn && ActList[i].Start && !ActList[i].End)
                {
                    ActList[i].End = true;
                }

            }
        }

    }

    /// <summary>
    /// Active calls set up existing catch-walk acts again or add one wired to the trigger, float
    /// and bool helpers. Inactive calls take catch-walk entries out of the list rather than
    /// flagging them as ended.
    /// </summary>
    public void AddActCatchWalk(bool bActive, Vector3 TargetPos, float StartTime, float EndTime)
    {
        if (bActive)
        {
            bool bExist = false;
            for (int i = 0; i < ActList.Count; i++)
            {
                if (ActList[i].type == D_ACT_TYPE.CatchWalk)
                {
                    DActCatchWalk CatchWalk = ActList[i] as DActCatchWalk;
                    if (CatchWalk != null)
                    {
                        CatchWalk.Setup(StartTime, EndTime, base.gameObject.transform, TargetPos);
                    }

                    bExist = true;
                }

            }

            if (!bExist)
            {
                DActCatchWalk CatchWalk = new DActCatchWalk();
                CatchWalk.Setup(StartTime, EndTime, base.gameObject.transform, TargetPos);
                CatchWalk.SetTrigger = SetTrigger;
                CatchWalk.SetParameter = SetParameterFloat;
                CatchWalk.SetParameterBool = SetParameterBool;
                ActList.Add(CatchWalk);
            }
        }
        else
        {
            List<int> IndexList = new List<int>();
            for (int i = 0; i < ActList.Count; i++)
            {
                if (ActList[i].type == D_ACT_TYPE.CatchWalk)
                {
                    IndexList.Add(i);
                }
            }

            for (int i = 0; i < IndexList.Count; i++)
            {
                ActList.Remove(ActList[IndexList[i]]);
            }
        }

    }

    /// <summary>
    /// Does nothing unless the player's model object exists. Otherwise it stores the current foot
    /// position and transform rotation for the timing, overwriting any earlier snapshot.
    /// </summary>
    public void RecordPosition(DEFENSE_REWIND_TIMING timing)
    {
        if (base.gameObject == null || player == null || player.model == null || player.model.gameObject == null)
        {
            return;
        }
        if (RecordedPosition.ContainsKey(timing))
        {
            RecordedPosition.Remove(timing);
        }

        if(RecordedRotation.ContainsKey(timing))
        {
            RecordedRotation.Remove(timing);
        }

        RecordedPosition.Add(timing, FootStepPos);
        RecordedRotation.Add(timing, transform.rotation);
      }

    /// <summary>
    /// A timing that was never recorded yields Vector3.zero.
    /// </summary>
    public Vector3 GetRecordPosition(DEFENSE_REWIND_TIMING timing)
    {
        Vector3 vRecordedPos = Vector3.zero;

        RecordedPosition.TryGetValue(timing, out vRecordedPos);

        return vRecordedPos;
    }

    public Quaternion GetRecordRotation(DEFENSE_REWIND_TIMING timing)
    {
        Quaternion quaternion = Quaternion.identity;

        RecordedRotation.TryGetValue(timing, out quaternion);

        return quaternion;
    }

    /// <summary>
    /// Rolls both catch flags for the coming ball by comparing each chance against a fresh uniform
    /// roll in 0..100. The pitcher can never get DynamicCatch.
    /// </summary>
    public void SetToughDyanmicCatchChance()
    {
        if (Tough_Zone_Chance > UnityEngine.Random.Range(0.0f, 100.0f))
        {
            ToughCatch = true;
        }
        else
        {
            ToughCatch = false;
        }

        if (Dynamic_Zone_Chance > UnityEngine.Random.Range(0.0f, 100.0f) && DefenseRole != E_PLAYER_POSITION.ePP_P)
        {
            DynamicCatch = true;
        }
        else
        {
            DynamicCatch = false;
        }

        Debug.LogFormat("{0} 선수의 이번 타구 터프 캐치(확률{1}%) : {2}, 다이나믹 캐치(확률{3}%) : {4}", DefenseRole, Tough_Zone_Chance * 100.0f, ToughCatch, Dynamic_Zone_Chance * 100.0f, DynamicCatch);
    }

    /// <summary>
    /// Keeps the smallest time offered; Reset sets both best times back to float.MaxValue.
    /// </summary>
    public void RenewBestHustle(float fTime)
    {
        if (fTime < BestHustleTime)
        {
            BestHustleTime = fTime;
        }
    }
    public void RenewBestBackup(float fTime)
    {
        if (fTime < BestBackupTime)
        {
            BestBackupTime = fTime;
        }
    }

    public float GetBestHustleTime()
    {
        return BestHustleTime;
    }

    public float GetBestBackupTime()
    {
        return BestBackupTime;
    }

    /// <summary>
    /// Restarts the foot-height correction for the given number of seconds, discarding any time
    /// already counted.
    /// </summary>
    public void ActiveFeetCheck(float time)
    {
        bActivateFeetCheck = true;
        FeetCheckTimerTotal = time;
        FeetCheckTimerTick = 0.0f;
    }
}
