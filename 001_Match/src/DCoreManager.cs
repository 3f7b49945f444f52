/*
 * Runs the defensive side of a baseball match: it owns a set of sub-managers, each built with a
 * back-reference to this core, and drives them through event handlers for the pitch, the hit,
 * steals, wild pitches, pickoffs, throws, catches, runs to a base and tags. Each phase restarts
 * the shared clock CurTime at zero and schedules later steps as named delayed callbacks through
 * DInvokeManager, which DUpdate advances every frame while Play is set. BallHavePlayer records
 * which role holds the ball, and it is ePP_NONE while the ball is hit, thrown or loose. After
 * every catch, base arrival or tag, BaseDefense picks the next action: a throw, a run to a base, a
 * tag, or holding the ball. Sub-managers share a SetupDone/PlayDone pair, where an action is in
 * progress while it is set up but not yet done. In network games, defensive decisions are made and
 * sent only on the side where IsOnDefense is true.
 */
using UnityEngine;

public class DCoreManager
{
    DTimeExpectManager timeExpectManager;
    DActManager actManager;
    DHitCatchManager hitCatchManager;
    DFieldFormationManager fieldFormationManager;
    DThrowManager throwManager;
    DThrowCatchManager throwCatchManager;
    DTagManager tagManager;
    DRunToBaseManager runToBaseManager;
    DCatchIdleManager catchIdleManager;
    DUserControllManager userControlManager;
    DLoseBallCatchManager loseBallCatchManager;
    /// <summary>
    /// Role of the defender holding the ball, or ePP_NONE while the ball is in flight or loose.
    /// BallPos, BaseDefense and the callbacks use it to find the current ball holder through
    /// GetPlayer.
    /// </summary>
    public E_PLAYER_POSITION BallHavePlayer;
    /// <summary>
    /// CurTime value at which the current throw leaves the hand. DUpdate compares it with CurTime
    /// to start the throw if the scheduled callback is late.
    /// </summary>
    public float InvokedThrowStartTIme;
    /// <summary>
    /// Set when a thrown ball is caught or a defender reaches a base. It is cleared on a hit, on a
    /// wild-pitch catch and on Reset. While set, IsEnableTurnEnd ignores throws and runs still in
    /// progress, and BaseDefense stops once the player manager also allows the turn to end.
    /// </summary>
    bool FirstDefenseAfterCatchDone;
    public Match.GameManager gameMgr { get; set; }
    /// <summary>
    /// Nine slots filled by SetupDefensePlayer: slot 0 is the pitcher, slot 1 the catcher, and
    /// slots 2 to 8 hold the defenders from first base onward. Loops in OnEnterThrowStart, OnHit,
    /// OnSteal and Rewind dereference every slot, so all nine must be set before those run.
    /// </summary>
    public DPlayer[] DefensePlayer = new DPlayer[9];
    /// <summary>
    /// Stays -1 until SetFormationShift finds formation data, and then holds the group id that was
    /// applied.
    /// </summary>
    public int CurrentFormationID = -1;


    /// <summary>
    /// Builds every sub-manager with this core as owner and then registers the core with
    /// DInvokeManager. The constructor calls it, and calling it again replaces every manager with a
    /// fresh instance.
    /// </summary>
    public void Initialize()
    {
        timeExpectManager = new DTimeExpectManager(this);
        actManager = new DActManager(this);
        hitCatchManager = new DHitCatchManager(this);
        fieldFormationManager = new DFieldFormationManager(this);
        throwManager = new DThrowManager(this);
        throwCatchManager = new DThrowCatchManager(this);
        runToBaseManager = new DRunToBaseManager(this);
        userControlManager = new DUserControllManager(this);
        tagManager = new DTagManager(this);
        catchIdleManager = new DCatchIdleManager(this);
        loseBallCatchManager = new DLoseBallCatchManager(this);

        DInvokeManager.SetManager(this);
    }

    public DCoreManager()
    {
        Initialize();
    }

    /// <summary>
    /// Read-only accessors for the managers. The backing fields are assigned only in Initialize, so
    /// these stay non-null after construction.
    /// </summary>
    public DActManager ACT_MANAGER
    {
        get
        {
            return actManager;
        }
    }
    public DHitCatchManager HIT_CATCH_MANAGER
    {
        get
        {
            return hitCatchManager;
        }
    }
    public DFieldFormationManager FIELD_FORMATION_MANAGER
    {
        get
        {
            return fieldFormationManager;
        }
    }
    public DThrowManager THROW_MANAGER
    {
        get
        {
            return throwManager;
        }
    }
    public DThrowCatchManager THROW_CATCH_MANAGER
    {
        get
        {
            return throwCatchManager;
        }
    }
    public DLoseBallCatchManager LOSE_BALL_CATCH_MANAGER
    {
        get
        {
            return loseBallCatchManager;
        }
    }
    public DTagManager TAG_MANAGER
    {
        get
        {
            return tagManager;
        }
    }
    public DRunToBaseManager RUN_TO_BASE_MANAGER
    {
        get
        {
            return runToBaseManager;
        }
    }
    public DCatchIdleManager CATCH_IDLE_MANAGER
    {
        get
        {
            return catchIdleManager;
        }
    }
    public DTimeExpectManager TIME_EXPECT_MANAGER
    {
        get
        {
            return timeExpectManager;
        }
    }
    public DUserControllManager USER_CONTROL_MANAGER
    {
        get
        {
            return userControlManager;
        }
    }

    // 시나리오를 작성 중에 도루와 투수의 견제, wild pitch, batter strike out 이 마구 섞여 나오는 일이 있기때문에
    // 도루할 때 bool 타입으로 개입해서 play를 권한다.
    public bool StealOrHoldOrWildPitch { get; private set; }

    /// <summary>
    /// Returns null when the game manager or its ball manager is missing, so callers such as
    /// BallPos and Reset test for null before using the ball.
    /// </summary>
    public BallPhysics Ball
    {
        get
        {
            if (gameMgr == null || gameMgr.ballMgr == null)
                return null;
            return gameMgr.ballMgr.ballPhysics;
        }
    }

    /// <summary>
    /// Reports whether the defense has nothing left that should hold the turn open. An unfinished
    /// hit catch, tag or loose-ball chase always blocks. Once FirstDefenseAfterCatchDone is set, an
    /// unfinished throw, throw catch or run to a base no longer blocks. For example, right after
    /// OnThrowCatch sets the flag, a run to a base still in progress does not keep this from
    /// returning true. The flag check must stay below the first three checks and above the last
    /// three.
    /// </summary>
    public bool IsEnableTurnEnd()
    {
        if(this.HIT_CATCH_MANAGER.SetupDone && !this.HIT_CATCH_MANAGER.PlayDone)
        {
            return(false);
        }
        
        //태그를 시도하고 있을 때
        if(this.TAG_MANAGER.SetupDone && !this.TAG_MANAGER.PlayDone)
        {
            return(false);
        }
        //놓친 공을 다시 잡으려 하는 사이클이 끝나지 않았을 때
        if(this.LOSE_BALL_CATCH_MANAGER.SetupDone && !this.LOSE_BALL_CATCH_MANAGER.PlayDone)
        {
            return(false);
        }
        if(this.FirstDefenseAfterCatchDone)
        {
            return(true);
        }

        //송구 모션 시작, 포지션 각도 잡기
        if(this.THROW_MANAGER.SetupDone && !this.THROW_MANAGER.PlayDone)
        {
            return(false);
        }

        //송구 캐치 모션, 
        if(this.THROW_CATCH_MANAGER.SetupDone && !this.THROW_CATCH_MANAGER.PlayDone)
        {
            return(false);
        }

        if(this.RUN_TO_BASE_MANAGER.SetupDone && !this.RUN_TO_BASE_MANAGER.PlayDone)
        {
            return(false);
        }
        
        return(true);
    }

    /// <summary>
    /// Strict form of IsEnableTurnEnd: returns true only when none of the six tracked managers is
    /// set up but unfinished, with no shortcut from FirstDefenseAfterCatchDone. DUpdate uses it to
    /// decide whether to keep polling the catch-idle manager.
    /// </summary>
    public bool IsPlayDone()
    {
        if(this.HIT_CATCH_MANAGER.SetupDone && !this.HIT_CATCH_MANAGER.PlayDone)
            return(false);    
        if(this.THROW_MANAGER.SetupDone && !this.THROW_MANAGER.PlayDone)
            return(false);
        if(this.THROW_CATCH_MANAGER.SetupDone && !this.THROW_CATCH_MANAGER.PlayDone)
            return(false);
        if(this.RUN_TO_BASE_MANAGER.SetupDone && !this.RUN_TO_BASE_MANAGER.PlayDone)
            return(false);
        if(this.TAG_MANAGER.SetupDone && !this.TAG_MANAGER.PlayDone)
            return(false);
        if(this.LOSE_BALL_CATCH_MANAGER.SetupDone && !this.LOSE_BALL_CATCH_MANAGER.PlayDone)
        {
            return(false);
        }
        return(true);
    }

    /// <summary>
    /// False only when the defense team is neither controlled here nor AI. Network branches use it
    /// to decide whether this side chooses defensive actions and sends them.
    /// </summary>
    public bool IsOnDefense
    {
        get
        {
            if (!(gameMgr.defenseTeam.isControl) && !(gameMgr.defenseTeam.isAI))
            {    // AI대전                
                return false;
            }
            return true;
        }
    }

    /// <summary>
    /// Ground point for the camera. It is the ball position until a hit catch is set up with motion
    /// data, and then the predicted catch point. Height is always flattened to zero.
    /// </summary>
    public Vector3 Pos_For_Cam
    {
        get
        {
            Vector3 pos = gameMgr.defenseCoreMgr.Ball.transform.position;
            if (HIT_CATCH_MANAGER != null && HIT_CATCH_MANAGER.MotionData != null && HIT_CATCH_MANAGER.SetupDone)
            {
                pos = HIT_CATCH_MANAGER.CatchPos;
            }
            pos.y = 0.0f;
            return pos;
        }
    }
    public HITBALL_CATCH_TYPE HitBallCatchType { get; set; }

    /// <summary>
    /// Ground position of the ball, handed to every defender through the ballOrCatcherPos delegate
    /// in SetPlayer. During a pickoff or steal formation it returns the mound point if the pitcher
    /// has the ball, and the origin otherwise. In other events it uses the physics ball, replaced
    /// by the holder's footstep position when a valid holder exists.
    /// </summary>
    public Vector3 BallPos()
    {
        if (null == Ball)
            return Vector3.zero;

        FIELD_FORMATION_EVENT formationEvent = FIELD_FORMATION_MANAGER.GetCurEvent();

        switch (formationEvent)
        {
            case FIELD_FORMATION_EVENT.Pitcher_Hold:
            case FIELD_FORMATION_EVENT.Runner_Steal:
                if (BallHavePlayer == E_PLAYER_POSITION.ePP_P)
                {
                    return new Vector3(0.0f, 0.0f, DDefine.Mound_Dist);
                }
                return Vector3.zero;
            default:
                Vector3 ball_pos = Ball.GetPosition();
                if (BallHavePlayer != E_PLAYER_POSITION.ePP_NONE)
                {
                    DPlayer player = GetPlayer(BallHavePlayer);
                    if (null != player)
                    {
                        ball_pos = player.FootStepPos;
                    }
                }

                ball_pos.y = 0.0f;

                return ball_pos;
        }
    }
    /// <summary>
    /// Returns the defense to a clean pre-pitch state: it resets each assigned defender, points
    /// their head-look back at the ball, resets the managers and clears pending delayed callbacks,
    /// so nothing scheduled in the last play fires into the next one.
    /// </summary>
    public void Reset()
    {
        for (int i = 0; i < DefensePlayer.Length; i++)
        {
            if (null != DefensePlayer[i])
            {
                DefensePlayer[i].Reset(true);

                Match.Player player = DefensePlayer[i].GetPlayer();
                if(player != null && player.model != null && null != player.model.HeadLookComponent && null != player.model.NewHeadLookComponent && null != Ball)
                    player.model.HeadLookComponent.TargetObj = Ball.gameObject;
            }
        }

        HIT_CATCH_MANAGER.Reset();
        THROW_MANAGER.Reset();
        THROW_CATCH_MANAGER.Reset();
        RUN_TO_BASE_MANAGER.Reset();
        TIME_EXPECT_MANAGER.Reset();
        USER_CONTROL_MANAGER.Reset();
        CATCH_IDLE_MANAGER.Reset();
        FIELD_FORMATION_MANAGER.Reset(false);
        LOSE_BALL_CATCH_MANAGER.Reset();
        // Clearing the invoke queue here drops every pending named callback, including
        // OnThrowBallStart, which DUpdate would otherwise start through its fallback.
        DInvokeManager.Reset();

        // These three flags are otherwise cleared only in OnHit and OnWildPitchCatch, so Reset is
        // what lets OnHold act again on a new pitch.
        InvokedThrowStartTIme = 0.0f;
        StealOrHoldOrWildPitch = false;
        FirstDefenseAfterCatchDone = false;
    }
    
    /// <summary>
    /// Schedules func to run after time seconds under a string key. RemoveInvoke and IsInvoking
    /// find callbacks only by these keys, so a key must match exactly the name used in those calls,
    /// for example "OnThrowBallStart" in DUpdate.
    /// </summary>
    void Invoke(string key, InvokeFunc func, float time)
    {
        DInvokeManager.Invoke(key, func, time);
    }

    /// <summary>
    /// Fills the slots in order: pitcher, catcher, then the seven fielders, using FIRST_BASE plus
    /// i. A missing defender leaves its slot as it was.
    /// </summary>
    public void SetupDefensePlayer()
    {
        SetPlayer(0, gameMgr.defenseTeam.pitcher.dPlayer);
        SetPlayer(1, gameMgr.defenseTeam.catcher.dPlayer);
        for (int i = 0; i < 7; ++i)
        {
            if (gameMgr.defenseTeam.defender[(PlayerPosition)(Match.PlayerPosition.FIRST_BASE + i)] != null)
                SetPlayer(i + 2, gameMgr.defenseTeam.defender[(PlayerPosition)(Match.PlayerPosition.FIRST_BASE + i)].dPlayer);
        }
    }

    /// <summary>
    /// Indexes outside 0 to 8 are ignored. The player must not be null, because its delegates are
    /// wired at once to this core's BallPos and AttachBall.
    /// </summary>
    public void SetPlayer(int idx, DPlayer player)
    {
        if (idx < 0 || idx >= DefensePlayer.Length)
            return;

        DefensePlayer[idx] = player;
        DefensePlayer[idx].ballOrCatcherPos = BallPos;
        DefensePlayer[idx].attachBall = AttachBall;
    }

    /// <summary>
    /// Puts the ball into the given glove object. It does nothing when the game manager, the ball
    /// manager or the glove object is missing.
    /// </summary>
    void AttachBall(GameObject go,Transform playerTransform)
    {
        if (this.gameMgr == null)
        {
            return;
        }
        if (gameMgr.ballMgr == null)
        {
            return;
        }
        if (null == go)
            return;

        gameMgr.ballMgr.CatchTheBall(go, playerTransform);
    }
    /// <summary>
    /// Maps a role to a slot by subtracting one, so a role whose value is v reads slot v-1. Only
    /// values above ePP_NONE and up to ePP_RF are accepted, and everything else returns null. The
    /// enum order must match the slot order set by SetupDefensePlayer.
    /// </summary>
    public DPlayer GetPlayer(E_PLAYER_POSITION player)
	{
        if (player <= E_PLAYER_POSITION.ePP_NONE || player > E_PLAYER_POSITION.ePP_RF)
            return null;
        return GetPlayer((int)player-1);
    }
    /// <summary>
    /// Bounds 0 to 8 match the nine-slot DefensePlayer array.
    /// </summary>
    public DPlayer GetPlayer(int idx)
    {
        if (idx < 0 || idx >= 9)
            return null;
        return DefensePlayer[idx];
    }

    /// <summary>
    /// Pauses the clock while the pitcher waits to throw, and hands the ball to the pitcher.
    /// </summary>
    public void OnEnterThrowWait()
    {
        SetPlay(false);
        FIELD_FORMATION_MANAGER.OnEvent(FIELD_FORMATION_EVENT.PitcherThrow_Ready);
        BallHavePlayer = E_PLAYER_POSITION.ePP_P;
    }

    /// <summary>
    /// When a runner is on first, the first baseman faces the mound and takes a ready stance. The
    /// catcher's sign trigger fires whether or not there is a runner.
    /// </summary>
    public void OnSetup1BPlayerReady()
    {
        Match.Player runner1b = gameMgr.playerMgr.GetPlayer(E_PLAYER_POSITION.ePP_RUNNER_1B);
        if (runner1b != null)
        {
            DPlayer player = GetPlayer(E_PLAYER_POSITION.ePP_1B);
            player.GetPlayer().model.LookAt(new Vector3(0.0f, 0.0f, DDefine.Mound_Dist));
            player.SetReady(0.0f, 0.0f, false, 100);
        }
        GetPlayer(E_PLAYER_POSITION.ePP_C).SetTrigger("CatcherSign");
    }

    /// <summary>
    /// Pitcher and catcher keep their current stance and head tracking, and every other defender
    /// drops Idle and gets ready. The ball counts as free from here, and the clock restarts at
    /// zero. In a steal scene, Runner_Steal is sent after the throw-motion event.
    /// </summary>
    public void OnEnterThrowStart()
    {
        for (int i = 0; i < DefensePlayer.Length; i++)
        {
            if (DefensePlayer[i].DefenseRole == E_PLAYER_POSITION.ePP_P || DefensePlayer[i].DefenseRole == E_PLAYER_POSITION.ePP_C)
                continue;//throw/catch 담당은 고개 돌리기 유지.
            DefensePlayer[i].ResetTrigger("Idle");
            DefensePlayer[i].SetReady(0.0f, 0.0f, true);
        }

        BallHavePlayer = E_PLAYER_POSITION.ePP_NONE;
        CurTime = 0.0f;
        SetPlay(true);
        
        FIELD_FORMATION_MANAGER.OnEvent(FIELD_FORMATION_EVENT.Pitcher_ThrowMotion_Start);
        if (gameMgr.runnerAIMgr.isStealScene)
        {
            FIELD_FORMATION_MANAGER.OnEvent(FIELD_FORMATION_EVENT.Runner_Steal);
        }
    }
    
    /// <summary>
    /// Starts the fielding play for a batted ball. The earlier Rewind call depends on the positions
    /// recorded here, and on the hit catch chosen here.
    /// </summary>
    public void OnHit()
    {
        FirstDefenseAfterCatchDone = false;
        StealOrHoldOrWildPitch = false;
        BallHavePlayer = E_PLAYER_POSITION.ePP_NONE;
        // Timers are rebased with the time spent since the pitch started before CurTime is zeroed
        // below, so this order must be kept.
        FIELD_FORMATION_MANAGER.ReCalcCurTime(CurTime);
        GetPlayer(E_PLAYER_POSITION.ePP_P).SetReady(gameMgr.gameInfo.LRValue, gameMgr.gameInfo.LHValue, false);
        GetPlayer(E_PLAYER_POSITION.ePP_P).SetPosition(GetPlayer(E_PLAYER_POSITION.ePP_P).FootStepPos);
        GetPlayer(E_PLAYER_POSITION.ePP_C).SetReady(gameMgr.gameInfo.LRValue, gameMgr.gameInfo.LHValue, false);
        for (int i = 0; i < DefensePlayer.Length; i++)
        {
            DefensePlayer[i].ReCalcCurTime(CurTime);
            DefensePlayer[i].RecordPosition(DEFENSE_REWIND_TIMING.Timing_Ball_Hit);
        }

        CurTime = 0.0f;

        // Fouls, bunt outs and home runs get only a formation change and no catch. A home run
        // marks the catch type HomeRun for runner judgment.
        if (gameMgr.gameInfo.hitResult == Match.HitResult.Foul 
            || gameMgr.gameInfo.hitResult == Match.HitResult.BuntOut
            || gameMgr.gameInfo.hitResult == Match.HitResult.Homerun)
        {
            if (gameMgr.gameInfo.hitResult == Match.HitResult.Homerun)
            {
                HitBallCatchType = HITBALL_CATCH_TYPE.HomeRun;
            }
            else
            {
                HitBallCatchType = HITBALL_CATCH_TYPE.None;
            }
            FIELD_FORMATION_MANAGER.OnEvent(FIELD_FORMATION_EVENT.Batter_Hit); // 수비 위치 설정
            return;
        }

        // In a network game where the attacking team is neither controlled here nor AI, this
        // returns before any catch is planned and before the Batter_Hit formation event.
        if(gameMgr.isNetworkGame && !gameMgr.attackTeam.isControl && !gameMgr.attackTeam.isAI)
        {
            return;
        }

        // Picks the fielder and catch point for the batted ball. If no catch could be set up, only
        // the formation reacts.
        HIT_CATCH_MANAGER.OnHit(Ball);
        //충분히 큰 타구가 적당 높이로 간 경우
        //수비 중 누군가 도달 가능?

        HitBallCatchType = Decide_Hit_Catch_Type();
        Debug.LogFormat("HIT BALL CATCH TYPE : {0}", this.HitBallCatchType);
        if (!HIT_CATCH_MANAGER.SetupDone || null == HIT_CATCH_MANAGER.CatchPlayer)
        {
            FIELD_FORMATION_MANAGER.OnEvent(FIELD_FORMATION_EVENT.Batter_Hit);        
            return;
        }

        // 타격 결과에서 2루타, 도루 등 타자의 결과는 정해져있지만 수비 후 잡을 수 있는 애니매이션은 다양함
        // 이에 따라 타자의 결과(2루타 등)는 정해지지만, 타자의 진루에 영향을 미치는 2플레이 상황이 발생하는 것을 방지
        if (gameMgr.gameInfo.hitResult == Match.HitResult.GroundDouble)
        {
            // Worked case: a GroundDouble caught on the floor is downgraded to GroundBall and
            // played normally. If the catch point is off the floor, the catch is dropped so the
            // double stands. Rewind later checks for GroundDouble, so only the case that is still
            // a double skips the replayed catch.
            if (Match.MatchUtility.IsFloor(HIT_CATCH_MANAGER.CatchPos))
            {
                gameMgr.gameInfo.hitResult = Match.HitResult.GroundBall;
            }
            else
            {
                HIT_CATCH_MANAGER.Reset();
                FIELD_FORMATION_MANAGER.OnEvent(FIELD_FORMATION_EVENT.Batter_Hit);                
                return;
            }
        }

        // The chosen fielder is told when the ball reaches it, before its action and the time
        // expectations are computed from that.
        HIT_CATCH_MANAGER.CatchPlayer.BallHaveTime = HIT_CATCH_MANAGER.Time;

        //Main Catcher에 대한 Setup
        OnHitActionStart();
        FIELD_FORMATION_MANAGER.OnEvent(FIELD_FORMATION_EVENT.Batter_Hit);

        TIME_EXPECT_MANAGER.ExpectTime(HIT_CATCH_MANAGER.CatchPlayer);
    }
    /// <summary>
    /// Only the ball-hit timing is handled. It restores every defender to the position and rotation
    /// recorded in OnHit, clears pending callbacks and all managers except the hit catch, whose
    /// chosen catch is kept with PlayDone cleared. It then refires Batter_Hit and schedules
    /// OnHitExpectDone one second later. For catchable hits it replays OnHitActionStart with the
    /// real catch callbacks.
    /// </summary>
    public void Rewind(DEFENSE_REWIND_TIMING timing)
    {
        if (timing == DEFENSE_REWIND_TIMING.Timing_Ball_Hit)
        {
            CurTime = 0.0f;
            THROW_MANAGER.Reset();
            THROW_CATCH_MANAGER.Reset();
            RUN_TO_BASE_MANAGER.Reset();
            TIME_EXPECT_MANAGER.Reset();
            USER_CONTROL_MANAGER.Reset();
            FIELD_FORMATION_MANAGER.Reset(false);
            LOSE_BALL_CATCH_MANAGER.Reset();
            HIT_CATCH_MANAGER.PlayDone = false;
            DInvokeManager.Reset();
            for (int i = 0; i < DefensePlayer.Length; i++)
            {
                DefensePlayer[i].SetReady(gameMgr.gameInfo.LRValue, gameMgr.gameInfo.LHValue, true);
                DefensePlayer[i].SetPosition(DefensePlayer[i].GetRecordPosition(DEFENSE_REWIND_TIMING.Timing_Ball_Hit));
                DefensePlayer[i].SetRotation(DefensePlayer[i].GetRecordRotation(DEFENSE_REWIND_TIMING.Timing_Ball_Hit));
            }
            FIELD_FORMATION_MANAGER.OnEvent(FIELD_FORMATION_EVENT.Batter_Hit); // 수비 위치 설정

            Invoke("OnHitExpectDone", OnHitExpectDone, 1.0f);
            if(gameMgr.gameInfo.hitResult == Match.HitResult.Foul 
                || gameMgr.gameInfo.hitResult == Match.HitResult.BuntOut
                || gameMgr.gameInfo.hitResult == Match.HitResult.Homerun
                || gameMgr.gameInfo.hitResult == Match.HitResult.GroundDouble)
            {
                return;
            }

            if (!HIT_CATCH_MANAGER.SetupDone || null == HIT_CATCH_MANAGER.CatchPlayer)
            {
                return;
            }

            OnHitActionStart(true);
            TIME_EXPECT_MANAGER.ExpectTime(HIT_CATCH_MANAGER.CatchPlayer);
        }
    }

    /// <summary>
    /// Zeroes CurTime and starts the catch movement, so every delay below is simply an absolute
    /// catch-timeline time. For example, a catch Time of 2.4 fires OnHitCatch 2.4 seconds later.
    /// CatchAct returns the time at which the fielder's movement ends, and OnCatchMoveDone is
    /// scheduled for that time.
    /// </summary>
    public void OnHitActionStart(bool InvokeCatchFunction = false)
    {
        CurTime = 0.0f;

        HIT_CATCH_MANAGER.MoveEndTime = ACT_MANAGER.CatchAct(HIT_CATCH_MANAGER.CatchPlayer, CurTime, Ball, HIT_CATCH_MANAGER.GetCatchInfo());
        HIT_CATCH_MANAGER.CatchPlayer.State = DEFENSE_STATE_TYPE.HitCatch;

        if (InvokeCatchFunction)
        {
            Invoke("OnHitCatch", OnHitCatch, HIT_CATCH_MANAGER.Time - CurTime);
            Invoke("OnHitCatchEnd", OnHitCatchEnd, HIT_CATCH_MANAGER.CatchPlayer.StateEndTime - CurTime);
            Invoke("OnCatchMoveDone", OnCatchMoveDone, HIT_CATCH_MANAGER.MoveEndTime - CurTime);
        }
        else
        {
            Invoke("OnTempCatch", OnTempCatch, HIT_CATCH_MANAGER.Time - CurTime);
        }
    }
    /// <summary>
    /// Reacts only to a runner who arrives safe. If a tag is waiting at that base, it runs at its
    /// planned time, or at once if that time has passed. For example, tag Time 3.0 with CurTime 2.5
    /// schedules it after 0.5 s, while CurTime 3.2 sets the tag time to 3.2 and tags now. The
    /// Match.BaseType value is cast directly to DEFENSE_ACTION_BASE.
    /// </summary>
    public void OnRunnerArrive(Match.BaseType targetBase, bool bIsOut, bool bIsScore)
    {
        if (false == bIsOut && false == bIsScore)
        {
            if (TAG_MANAGER.SetupDone && !TAG_MANAGER.PlayDone && TAG_MANAGER.Base == (DEFENSE_ACTION_BASE)targetBase)
            {
                if (TAG_MANAGER.Time > CurTime)
                {
                    Invoke("OnBaseTag", OnBaseTag, TAG_MANAGER.Time - CurTime);
                }
                else
                {
                    TAG_MANAGER.Info.Time = CurTime;
                    OnBaseTag();
                }
            }

            FIELD_FORMATION_MANAGER.SetRunnerParameterBase(targetBase);
            FIELD_FORMATION_MANAGER.OnEvent(FIELD_FORMATION_EVENT.Runner_Reach_Base);
        }
    }

    /// <summary>
    /// A run toward first base changes the formation only when the lead runner for that base is in
    /// the Return1B state. Runs toward other bases always do.
    /// </summary>
    public void OnRunnerRun(Match.BaseType targetBase)
    {
        if (targetBase == Match.BaseType.Base_1)
        {
            RunnerAI ai = GetBaseAheadRunner(DEFENSE_ACTION_BASE.Base1);
            if (null == ai || false == (ai.runState == runDirection.Return1B))
            {
                return;
            }
        }
        FIELD_FORMATION_MANAGER.SetRunnerParameterBase(targetBase);
        FIELD_FORMATION_MANAGER.OnEvent(FIELD_FORMATION_EVENT.Runner_Start_To_Base);
    }

    /// <summary>
    /// A steal puts the ball in the catcher's hands at once: the catch state ends now, the end
    /// motion plays and BaseDefense picks a throw or other action. Timers are rebased on the pitch
    /// time before CurTime is zeroed.
    /// </summary>
    public void OnSteal()
    {
        StealOrHoldOrWildPitch = true;
        FIELD_FORMATION_MANAGER.ReCalcCurTime(CurTime);
        for (int i = 0; i < DefensePlayer.Length; i++)
        {
            DefensePlayer[i].ReCalcCurTime(CurTime);
        }
        FIELD_FORMATION_MANAGER.OnEvent(FIELD_FORMATION_EVENT.Steal_Defense);

        CurTime = 0.0f;
        BallHavePlayer = E_PLAYER_POSITION.ePP_C;
        DPlayer player = GetPlayer(BallHavePlayer);
        if (null != player)
        {
            player.StateEndTime = CurTime;
            player.State = DEFENSE_STATE_TYPE.CatcherCatch;
            ACT_MANAGER.CatchEndAct(player, CurTime);
            BaseDefense();
        }

        SetPlay(true);
    }
    /// <summary>
    /// 포수 던지기 실패시(폭투, 도루 실패 등)
    /// </summary>
    public void OnWildPitch()
    {
        // The wild pitch is replayed as a batted ball from the stored start position, angles and
        // power, and the ball has no holder.
        StealOrHoldOrWildPitch = true;
        BallHavePlayer = E_PLAYER_POSITION.ePP_NONE;
        gameMgr.ballMgr.OnHit(gameMgr.gameInfo.wildPitchStartPos);
        gameMgr.ballMgr.MakeHitBall(gameMgr.gameInfo.wildPitchStartPos, gameMgr.gameInfo.wildPitchLHDegeree, gameMgr.gameInfo.wildPitchLRDegeree,gameMgr.gameInfo.wildPitchPower, false);
        // With no normal runners on base, the catcher only gets the bHit flag and no chase is set
        // up.
        if (gameMgr.runnerAIMgr.GetRunnerCount(runnerCountType.normal) == 0)
        {
            GetPlayer(E_PLAYER_POSITION.ePP_C).SetParameterBool("bHit", true);
            return;
        }
        LOSE_BALL_CATCH_MANAGER.Setup(GetPlayer(E_PLAYER_POSITION.ePP_C), gameMgr.ballMgr.ballPhysics);

        float hitTime = ACT_MANAGER.CatchAct(LOSE_BALL_CATCH_MANAGER.CatchPlayer, CurTime, Ball, LOSE_BALL_CATCH_MANAGER.Info);
        LOSE_BALL_CATCH_MANAGER.CatchPlayer.State = DEFENSE_STATE_TYPE.LoseBallCatch;

        HitBallCatchType = HITBALL_CATCH_TYPE.WildPitch;
        FIELD_FORMATION_MANAGER.OnEvent(FIELD_FORMATION_EVENT.Wild_Pitch);
        TIME_EXPECT_MANAGER.ExpectTime(GetPlayer(E_PLAYER_POSITION.ePP_C));
        // The loose-ball catch completes at the time computed by the lose-ball manager. The
        // CatchAct result stored in hitTime is not used afterward.
        Invoke("OnWildPitchCatch", OnWildPitchCatch, LOSE_BALL_CATCH_MANAGER.Time - CurTime);
    }

    /// <summary>
    /// Completes a wild-pitch chase the same way a hit catch completes: the ball goes to the
    /// chaser's glove, the end motion plays, the chase is marked done and BaseDefense picks the
    /// next action. Runner AI receives the current HitBallCatchType, which OnWildPitch set to
    /// WildPitch.
    /// </summary>
    private void OnWildPitchCatch()
    {
        FirstDefenseAfterCatchDone = false;
        if (null == LOSE_BALL_CATCH_MANAGER.CatchPlayer || LOSE_BALL_CATCH_MANAGER.CatchPlayer.GetPlayer() == null || LOSE_BALL_CATCH_MANAGER.CatchPlayer.GetPlayer().model == null)
            return;
        LOSE_BALL_CATCH_MANAGER.CatchPlayer.StopHeadLookAt();
        BallHavePlayer = LOSE_BALL_CATCH_MANAGER.CatchPlayer.DefenseRole;
        AttachBall(LOSE_BALL_CATCH_MANAGER.CatchPlayer.GetPlayer().model.glove, LOSE_BALL_CATCH_MANAGER.CatchPlayer.transform);
        ACT_MANAGER.CatchEndAct(LOSE_BALL_CATCH_MANAGER.CatchPlayer, CurTime);
        
        LOSE_BALL_CATCH_MANAGER.PlayDone = true;
        BaseDefense();

        gameMgr.runnerAIMgr.OnCatchRunnerState(true, RunnerJudgment_HitBall(RunnerBallJudgmentTiming.OnCatch));
    }
    /// <summary>
    /// A strikeout changes the formation only when it makes the third out.
    /// </summary>
    public void OnStrikeOut()
    {
        if(gameMgr.gameInfo.outCount >= 3)
        {
            FIELD_FORMATION_MANAGER.OnEvent(FIELD_FORMATION_EVENT.Inning_End);
        }
    }

    /// <summary>
    /// Real catch of a batted ball, scheduled from OnHitActionStart when the flag is set. It
    /// returns early if the fielder or its model is missing. Otherwise it moves the ball to the
    /// glove, reports fly catches to the judge, updates runner AI and the formation, and then tries
    /// an immediate throw.
    /// </summary>
    public void OnHitCatch()
    {
        if (null == HIT_CATCH_MANAGER.CatchPlayer 
            || HIT_CATCH_MANAGER.CatchPlayer.GetPlayer() == null 
            || HIT_CATCH_MANAGER.CatchPlayer.GetPlayer().model == null)
            return;

        HIT_CATCH_MANAGER.CatchPlayer.StopHeadLookAt();
        BallHavePlayer = HIT_CATCH_MANAGER.CatchPlayer.DefenseRole;
        AttachBall(HIT_CATCH_MANAGER.CatchPlayer.GetPlayer().model.glove, HIT_CATCH_MANAGER.CatchPlayer.transform);

        switch (HIT_CATCH_MANAGER.CatchType)
        {
            case DEFENSE_HIT_CATCH_TYPE.Ground_Easy:
            case DEFENSE_HIT_CATCH_TYPE.Ground_Hard:
            case DEFENSE_HIT_CATCH_TYPE.Ground_Diving:
            case DEFENSE_HIT_CATCH_TYPE.Ground_Linedrive:
                //Nothing to Do
                break;
            case DEFENSE_HIT_CATCH_TYPE.Fly_Easy:
            case DEFENSE_HIT_CATCH_TYPE.Fly_Hard:
            case DEFENSE_HIT_CATCH_TYPE.Fly_Diving:
            case DEFENSE_HIT_CATCH_TYPE.Fly_Linedrive:
                gameMgr.OnJudgeReport(AI_REPORT.eAR_FLY_CATCH, HIT_CATCH_MANAGER.CatchPlayer.GetPlayer(), DEFENSE_ACTION_BASE.None);
                break;
        }
        
        HIT_CATCH_MANAGER.CatchPlayer.SetParameter("CatchEndType", 0);

        // The catch end motion is skipped when the catch keeps its own ending motion, or when the
        // inning is already over.
        if (!HIT_CATCH_MANAGER.ToOriginalEndAct && gameMgr.gameInfo.outCount < 3)
        {
            ACT_MANAGER.CatchEndAct(HIT_CATCH_MANAGER.CatchPlayer, CurTime);
        }

        gameMgr.runnerAIMgr.OnCatchRunnerState(true, RunnerJudgment_HitBall(RunnerBallJudgmentTiming.OnCatch));

        if(gameMgr.gameInfo.outCount >= 3)
        {
            FIELD_FORMATION_MANAGER.OnEvent(FIELD_FORMATION_EVENT.Inning_End);
        }
        else
        {
            FIELD_FORMATION_MANAGER.OnEvent(FIELD_FORMATION_EVENT.Hit_Ball_Catch);
        }
        // This call may cancel the pending OnHitCatchEnd and throw straight away. Otherwise
        // OnHitCatchEnd runs BaseDefense later.
        BaseDefenseBeforeCatchDelay(); 
    }

    /// <summary>
    /// Ends the hit catch when the catch animation finishes. If a throw was already set up, the
    /// decision is skipped so that a second action does not start.
    /// </summary>
    public void OnHitCatchEnd()
    {
        HIT_CATCH_MANAGER.PlayDone = true;
        if (THROW_MANAGER.SetupDone)
        {
            return;
        }

        BaseDefense();
    }

    /// <summary>
    /// Catch used on the first pass through OnHit. It only attaches the ball and plays the end
    /// motion, without changing BallHavePlayer, reporting, or choosing the next defensive action.
    /// </summary>
    public void OnTempCatch()
    {
        gameMgr.ballMgr.CatchTheBall(HIT_CATCH_MANAGER.CatchPlayer.GetPlayer().model.glove, HIT_CATCH_MANAGER.CatchPlayer.transform);
        HIT_CATCH_MANAGER.CatchPlayer.SetParameter("CatchEndType", 0);

        if (!HIT_CATCH_MANAGER.ToOriginalEndAct)
        {
            ACT_MANAGER.CatchEndAct(HIT_CATCH_MANAGER.CatchPlayer, CurTime);
        }
    }
    public void OnCatchMoveDone()
    {
        FIELD_FORMATION_MANAGER.OnEvent(FIELD_FORMATION_EVENT.Hit_Ball_Catcher_Arrive_Position);
    }
    /// <summary>
    /// Tries to start a tag at the chosen base and returns whether it began. It fails if the tag
    /// manager cannot set it up, or in a network game on the side that is not defending. The
    /// defending side sends the tag cast before the local animation starts.
    /// </summary>
    bool BaseTagDefense(DBaseDefenseTimeInfo SelectedBaseDefense)
    {
        if (!TAG_MANAGER.Setup(SelectedBaseDefense, CurTime))
        {
            return false;
        }
        if(gameMgr.isNetworkGame)
        {
            if(IsOnDefense)
            {
                Match.Instance.matchProtocol.OnSend_N_MATCH_TAG(TAG_MANAGER.Info.Player, TAG_MANAGER.Info.Base, BASE_TAG_TYPE.Base_Tag_Cast, TAG_MANAGER.TargetRunner, TAG_MANAGER.Info.StartTime, TAG_MANAGER.Info.Time);                
            }
            else
            {
                return false;
            }
        }
        ACT_MANAGER.TagCastAct(TAG_MANAGER.Info);
        SetRunnerReachMotion(TAG_MANAGER.Base);
        return true;
    }

    /// <summary>
    /// Early decision made the moment a batted ball is caught. Only a throw whose plan allows
    /// cutting the catch delay is started here, and it removes the pending OnHitCatchEnd so
    /// BaseDefense does not run a second time. Manual control without auto-throw considers only a
    /// reserved base. Any other choice waits for OnHitCatchEnd.
    /// </summary>
    void BaseDefenseBeforeCatchDelay()
    {
        TIME_EXPECT_MANAGER.ExpectTime(GetPlayer(BallHavePlayer));
        if (gameMgr.isNetworkGame)
        {
            if (!IsOnDefense)
            {
                return;
            }
        }
        
        if(gameMgr.gameInfo.outCount >= 3)
        {
            return;
        }
        DBaseDefenseTimeInfo SelectedBaseDefense = TIME_EXPECT_MANAGER.SelectBestDefense_Situation(gameMgr.defenseTeam.isControl, DEFENSE_ACTION_BASE.None);

        if (gameMgr.defenseTeam.isControl && !gameMgr.defenseTeam.autoDefThrow)
        {
            SelectedBaseDefense = null;
            if (USER_CONTROL_MANAGER.ReservedBase != DEFENSE_ACTION_BASE.None)
            {
                SelectedBaseDefense = TIME_EXPECT_MANAGER.TimeExpectPerBase[(int)USER_CONTROL_MANAGER.ReservedBase];
            }
        }

        if( null != SelectedBaseDefense
            && SelectedBaseDefense.Type == DEFENSE_STATE_TYPE.Throw
            && SelectedBaseDefense.CancelDelay)
        {
            USER_CONTROL_MANAGER.ReservedBase = DEFENSE_ACTION_BASE.None;
            HIT_CATCH_MANAGER.PlayDone = true;

            DInvokeManager.RemoveInvoke("OnHitCatchEnd");
            Play_Throw(SelectedBaseDefense);
        }
    }

    /// <summary>
    /// Chooses what the ball holder does next. UserControl is a base picked by a button, and
    /// arriveBase is the base that a throw or run just reached, passed to the time-expectation
    /// selection. Guards stop it in a network game off defense, once the turn may end after a
    /// completed defense, at three outs, and while a throw or run is still in progress.
    /// </summary>
    void BaseDefense(DEFENSE_ACTION_BASE UserControl = DEFENSE_ACTION_BASE.None, DEFENSE_ACTION_BASE arriveBase = DEFENSE_ACTION_BASE.None)
    {
        TIME_EXPECT_MANAGER.ExpectTime(GetPlayer(BallHavePlayer));
        if (gameMgr.isNetworkGame)
        {
            if (!IsOnDefense)
            {
                return;
            }
        }

        if(gameMgr.playerMgr.IsEnableTurnEnd() && FirstDefenseAfterCatchDone)
        {
            return;
        }
        
        if(gameMgr.gameInfo.outCount >= 3)
        {
            return;                                                        
        }

        if (THROW_MANAGER.SetupDone && !THROW_MANAGER.PlayDone)
            return;

        if (RUN_TO_BASE_MANAGER.SetupDone && !RUN_TO_BASE_MANAGER.PlayDone)
            return;

      
        DBaseDefenseTimeInfo SelectedBaseDefense = TIME_EXPECT_MANAGER.SelectBestDefense_Situation(gameMgr.defenseTeam.isControl, arriveBase);

        // A tag chosen here starts before manual control is checked, so tags happen even for a
        // user-controlled defense. If the tag cannot start, the choice is cleared and the code
        // falls through.
        if (null != SelectedBaseDefense && SelectedBaseDefense.Type == DEFENSE_STATE_TYPE.Tag)
        {
            if (BaseTagDefense(SelectedBaseDefense))
            {
                return;
            }
            else
            {
                SelectedBaseDefense = null;
            }
        }

        // Under manual control without auto-throw, the automatic choice is discarded. A reserved
        // base is used once and then cleared. With no base chosen, the holder just keeps the ball
        // and waits for a button.
        if (gameMgr.defenseTeam.isControl && !gameMgr.defenseTeam.autoDefThrow)
        {
            SelectedBaseDefense = null;

            if (DEFENSE_ACTION_BASE.None == UserControl
                && USER_CONTROL_MANAGER.ReservedBase != DEFENSE_ACTION_BASE.None)
            {
                UserControl = USER_CONTROL_MANAGER.ReservedBase;
                USER_CONTROL_MANAGER.ReservedBase = DEFENSE_ACTION_BASE.None;
            }
            
            if (DEFENSE_ACTION_BASE.None == UserControl)
            {
                GetPlayer(BallHavePlayer).State = DEFENSE_STATE_TYPE.HaveBall;
                return;
            }
        }

        if (UserControl != DEFENSE_ACTION_BASE.None)
        {
            // An infielder holding the ball ignores a relay request.
            if (Match.MatchUtility.IsInFielder(BallHavePlayer) && UserControl == DEFENSE_ACTION_BASE.Relay)
            {
                return;
            }
            SelectedBaseDefense = TIME_EXPECT_MANAGER.TimeExpectPerBase[(int)UserControl];

            // Asking for the base already being tagged keeps that tag running. Any other base
            // cancels it with bControl set, so CancelTag does not call back into this method.
            if (TAG_MANAGER.SetupDone && !TAG_MANAGER.PlayDone)
            {
                if (TAG_MANAGER.Base == UserControl)
                {
                    return;
                }                
                CancelTag(true);
            }
        }
        if (null != SelectedBaseDefense)
        {
            switch (SelectedBaseDefense.Type)
            {
                case DEFENSE_STATE_TYPE.Throw:
                case DEFENSE_STATE_TYPE.ThrowToRelay:
                    Play_Throw(SelectedBaseDefense);
                    break;
                case DEFENSE_STATE_TYPE.RunToBase:
                    RUN_TO_BASE_MANAGER.Setup(SelectedBaseDefense, CurTime);
                    ACT_MANAGER.RunToBaseAct(RUN_TO_BASE_MANAGER.Info);
                    // OnBaseReach fires when the runner to the base is expected to arrive,
                    // measured from now.
                    Invoke("OnBaseReach", OnBaseReach, SelectedBaseDefense.GetReachTime(CurTime) - CurTime);
                    FIELD_FORMATION_MANAGER.OnEvent(FIELD_FORMATION_EVENT.Defender_Run_To_Base);
                    if(RUN_TO_BASE_MANAGER.SetupDone)
                    {
                        if(gameMgr.isNetworkGame && IsOnDefense)
                        {
                            Match.Instance.matchProtocol.OnSend_N_MATCH_DEFENDER_RUN_TO_BASE(RUN_TO_BASE_MANAGER.Info);
                        }
                    }
                    break;
                case DEFENSE_STATE_TYPE.Tag:
                    break;
            }
        }
        else
        {
            // With nothing to do, the holder keeps the ball and the catch-idle manager is armed.
            // DUpdate polls it and calls this method again.
            GetPlayer(BallHavePlayer).State = DEFENSE_STATE_TYPE.HaveBall;
            CATCH_IDLE_MANAGER.Setup(GetPlayer(BallHavePlayer));
        }
    }

    /// <summary>
    /// Starts a throw for the chosen plan. Bases at or below Relay in enum order are thrown as a
    /// toss. The plan's reach and release times are replaced by the throw manager's computed
    /// values, and the absolute release time is stored for the fallback in DUpdate. The throw-catch
    /// side is set up from the same plan, including whether the throw goes wide.
    /// </summary>
    private void Play_Throw(DBaseDefenseTimeInfo SelectedBaseDefense)
    {
        bool bToss = false;
        if (SelectedBaseDefense.Base <= DEFENSE_ACTION_BASE.Relay)
        {
            bToss = true;
        }

        THROW_MANAGER.Setup(SelectedBaseDefense, CurTime, bToss);


        if (THROW_MANAGER.SetupDone)
        {
            SelectedBaseDefense.SetReachTime(THROW_MANAGER.Info.RealReachTime);
            SelectedBaseDefense.ReCalcBallStartTime(THROW_MANAGER.Info.BallStartTime);
            float baseTime = SelectedBaseDefense.GetReachTime(CurTime) - CurTime;

            ACT_MANAGER.ThrowAct(THROW_MANAGER.Info);
            InvokedThrowStartTIme = THROW_MANAGER.Info.BallStartTime;            
            Invoke("OnThrowBallStart", OnThrowBallStart, THROW_MANAGER.Info.BallStartTime - CurTime);
            THROW_CATCH_MANAGER.Setup(SelectedBaseDefense, CurTime, bToss, SelectedBaseDefense.ThrowWide);
            FIELD_FORMATION_MANAGER.OnEvent(FIELD_FORMATION_EVENT.Throw_Decision);

            if(gameMgr.isNetworkGame && IsOnDefense)
            {
                Match.Instance.matchProtocol.OnSend_N_MATCH_DEFENDER_THROW(THROW_MANAGER.Info, THROW_CATCH_MANAGER.Info);
            }
        }
    }

    /// <summary>
    /// Releases the thrown ball at the moment the throwing motion lets go, either through the
    /// scheduled callback or the DUpdate fallback. Tosses and run-catches fly at even speed without
    /// ball physics. Other throws use CalcDetail, with the outfielder flag set for roles from LF
    /// onward.
    /// </summary>
    public void OnThrowBallStart()
    {
        if (gameMgr == null || gameMgr.ballMgr == null)
        {
            return;
        }
       
        if (!THROW_MANAGER.SetupDone)
        {
            return;
        }

        bool bBallPhysics = true;
        if (THROW_MANAGER.Info.bToss || THROW_MANAGER.Info.bRunCatch)
        {
            bBallPhysics = false;
            THROW_MANAGER.CalcDetailEvenSpeed(THROW_CATCH_MANAGER.Info.ReachTime - CurTime, THROW_MANAGER.Player.ThrowHandPos, THROW_MANAGER.TargetPos);            
        }
        else
        {
            THROW_MANAGER.CalcDetail(THROW_CATCH_MANAGER.Info.ReachTime - CurTime, THROW_MANAGER.Player.ThrowHandPos, THROW_MANAGER.TargetPos, (int)THROW_MANAGER.Player.DefenseRole >= (int)E_PLAYER_POSITION.ePP_LF, THROW_CATCH_MANAGER.Base);
        }

        // The direction is flattened to the ground, so the distance below is the horizontal
        // distance from hand to target.
        Vector3 dir = THROW_MANAGER.TargetPos - THROW_MANAGER.Player.ThrowHandPos;
        dir.y = 0.0f;

        gameMgr.ballMgr.MakeThrowBall(THROW_MANAGER.Player.ThrowHandPos, Vector3.Normalize(dir), THROW_MANAGER.LH, THROW_MANAGER.SPEED * 0.145f, bBallPhysics);

        //Catch에 대한 Action Setup
        float ArmStretchLength = DDefine.ArmStretchLength;
        if(THROW_MANAGER.Info.bToss)
        {
            ArmStretchLength = 0.0f;
        }
        // Catch time is taken from the ball physics for the horizontal distance minus the
        // receiver's arm reach. A toss uses no arm reach.
        float hitTime = gameMgr.ballMgr.ballPhysics.GetZPosTime(Vector3.Distance(Vector3.zero, dir) - ArmStretchLength);
        Invoke("OnThrowCatch", OnThrowCatch, hitTime);
        Vector3 targetPos = gameMgr.ballMgr.ballPhysics.GetPosition(hitTime);
        THROW_CATCH_MANAGER.Info.throwWide = THROW_MANAGER.throwWide;
        if(THROW_CATCH_MANAGER.Info.throwWide)
        {
            THROW_CATCH_MANAGER.Info.OnBaseCatch = false;
        }
        // A planned catch miss replaces the OnThrowCatch callback with OnThrowCatchMiss at the
        // same time. A wide throw or a miss is never an on-base catch.
        if(THROW_CATCH_MANAGER.Info.catchMiss)
        {
            THROW_CATCH_MANAGER.Info.OnBaseCatch = false;
            DInvokeManager.RemoveInvoke("OnThrowCatch");
            Invoke("OnThrowCatchMiss", OnThrowCatchMiss, hitTime);
        }
        // Catch height in centimetres comes from the ball's predicted height in metres. The
        // receiver's motion is chosen from it, and its action time is set as an absolute CurTime.
        THROW_CATCH_MANAGER.Info.Height = targetPos.y * 100.0f;
        THROW_CATCH_MANAGER.SelectMotion();
        THROW_CATCH_MANAGER.SetupMotion();

        THROW_CATCH_MANAGER.SetActionTime(hitTime + CurTime);

        if (THROW_CATCH_MANAGER.SetupDone)
        {
            ACT_MANAGER.ThrowCatchAct(THROW_CATCH_MANAGER.Info, targetPos);
        }
        

        // Once the ball is in the air, the throw is done and nobody holds the ball. OnAfterThrow
        // sends the post-throw formation event one second later.
        THROW_MANAGER.PlayDone = true;
        BallHavePlayer = E_PLAYER_POSITION.ePP_NONE;
        SetRunnerReachMotion(THROW_CATCH_MANAGER.Base);
        FIELD_FORMATION_MANAGER.OnEvent(FIELD_FORMATION_EVENT.Throw_Ball_Start);
        Invoke("OnAfterThrow", OnAfterThrow, 1.0f);
        gameMgr.gameCamera.SetupThrowToInfieldCam(hitTime);
        gameMgr.gameCamera.SetTarget(Ball.gameObject);
    }

    /// <summary>
    /// Completes a thrown-ball catch and sets FirstDefenseAfterCatchDone first, even when there is
    /// no receiver, in which case only the throw catch is closed.
    /// </summary>
    public void OnThrowCatch()
    {
        FirstDefenseAfterCatchDone = true;
        if (null == THROW_CATCH_MANAGER.Player)
        {
            THROW_CATCH_MANAGER.PlayDone = true;
            return;
        }
            
        BallHavePlayer = THROW_CATCH_MANAGER.Player.DefenseRole;
        gameMgr.ballMgr.CatchTheBall(THROW_CATCH_MANAGER.Player.GetPlayer().model.glove, THROW_CATCH_MANAGER.Player.transform);

        if(THROW_CATCH_MANAGER.Info.OnBaseCatch)
        {
            switch(THROW_CATCH_MANAGER.Base)
            {
                case DEFENSE_ACTION_BASE.Base1:
                case DEFENSE_ACTION_BASE.Base2:
                case DEFENSE_ACTION_BASE.Base3:
                case DEFENSE_ACTION_BASE.BaseH:
                    gameMgr.OnJudgeReport(AI_REPORT.eAR_DEFENDER_BASE_CATCH, THROW_CATCH_MANAGER.Player.GetPlayer(), THROW_CATCH_MANAGER.Base);
                    break;
            }
            
        }

        // The last end motion is used when no runners are alive or the inning is over, and then no
        // catch end act plays.
        bool bLastEndMotion = false;
        if (gameMgr.runnerAIMgr.GetRunnerCount(runnerCountType.alive) == 0)
        {
            bLastEndMotion = true;
        }

        THROW_CATCH_MANAGER.PlayDone = true;
        THROW_CATCH_MANAGER.Player.SetParameter("CatchEndType", 0);
        
        if(gameMgr.gameInfo.outCount >= 3)
        {
            bLastEndMotion = true;
            FIELD_FORMATION_MANAGER.OnEvent(FIELD_FORMATION_EVENT.Inning_End);
        }
        else if(!bLastEndMotion)
        {            
            if (null != THROW_CATCH_MANAGER.Info.MotionInfo)
            {   
                // A delayed original motion keeps the receiver in its ending pose for two more
                // seconds, with CatchEndType 1.
                if(!THROW_CATCH_MANAGER.Info.MotionInfo.OriginalDelayMotion)
                {
                    ACT_MANAGER.CatchEndAct(THROW_CATCH_MANAGER.Player, CurTime);
                }
                else
                {
                    THROW_CATCH_MANAGER.Player.EndMotionTime = CurTime + 2.0f;
                    THROW_CATCH_MANAGER.Player.SetParameter("CatchEndType", 1);
                    ACT_MANAGER.CatchEndAct(THROW_CATCH_MANAGER.Player, CurTime);
                }
            }
        }

        THROW_CATCH_MANAGER.Player.SetParameterBool("ThrowCatchToEndMotion", bLastEndMotion);
        // The base just reached is passed on, so the next decision knows where the ball arrived.
        BaseDefense(DEFENSE_ACTION_BASE.None, THROW_CATCH_MANAGER.Base);
    }

    /// <summary>
    /// The ball gets loose at the receiver. The lose-ball manager is set up with that receiver, and
    /// the formation reacts. No catch callback is scheduled here.
    /// </summary>
    public void OnThrowCatchMiss()
    {
        BallHavePlayer = E_PLAYER_POSITION.ePP_NONE;        
        THROW_CATCH_MANAGER.PlayDone = true;
        LOSE_BALL_CATCH_MANAGER.Setup(THROW_CATCH_MANAGER.Player, gameMgr.ballMgr.ballPhysics);
        FIELD_FORMATION_MANAGER.OnEvent(FIELD_FORMATION_EVENT.Throw_Ball_Catch_Miss);
    }


    /// <summary>
    /// The runner to the base is now at the base with the ball. Base arrivals are reported to the
    /// judge before BaseDefense picks the next action from that base. The inning-end check comes
    /// after that decision.
    /// </summary>
    public void OnBaseReach()
    {
        FirstDefenseAfterCatchDone = true;
        switch (RUN_TO_BASE_MANAGER.Base)
        {
            case DEFENSE_ACTION_BASE.Base1:
            case DEFENSE_ACTION_BASE.Base2:
            case DEFENSE_ACTION_BASE.Base3:
            case DEFENSE_ACTION_BASE.BaseH:
                gameMgr.OnJudgeReport(AI_REPORT.eAR_DEFENDER_BASE_CATCH, RUN_TO_BASE_MANAGER.Player.GetPlayer(), RUN_TO_BASE_MANAGER.Base);
                break;
        }
        RUN_TO_BASE_MANAGER.Player.State = DEFENSE_STATE_TYPE.HaveBall;
        RUN_TO_BASE_MANAGER.PlayDone = true;
        BaseDefense(DEFENSE_ACTION_BASE.None, RUN_TO_BASE_MANAGER.Base);

        if(gameMgr.gameInfo.outCount >= 3)
        {
            FIELD_FORMATION_MANAGER.OnEvent(FIELD_FORMATION_EVENT.Inning_End);
        }
    }

    /// <summary>
    /// Cancels a pending or running tag. In a network game, only the defending side sends the
    /// cancel and changes state, and the other side returns after removing the scheduled tag. If
    /// the tagger holds the ball, it goes back to HaveBall with end type 3. Pass bControl as true
    /// when the caller will choose the next action itself.
    /// </summary>
    public void CancelTag(bool bControl = false)
    {
        DInvokeManager.RemoveInvoke("OnBaseTag");
        if (gameMgr.isNetworkGame)
        {
            if (IsOnDefense)
            {
                if (TAG_MANAGER.Info != null)
                    Match.Instance.matchProtocol.OnSend_N_MATCH_TAG(TAG_MANAGER.Info.Player, TAG_MANAGER.Info.Base, BASE_TAG_TYPE.Base_Tag_Cancel, TAG_MANAGER.TargetRunner, 0, 0);
            }
            else
            {
                return;
            }
        }
        
        TAG_MANAGER.PlayDone = true;
        DPlayer player = GetPlayer(BallHavePlayer);
        if (null != player && player == TAG_MANAGER.Player)
        {
            player.State = DEFENSE_STATE_TYPE.HaveBall;
            player.StateEndTime = CurTime;
            player.SetParameter("CatchEndType", 3);
            ACT_MANAGER.CatchEndAct(player, CurTime);
        }

        if(!bControl)
            BaseDefense();
    }
    /// <summary>
    /// Performs the tag. The defending side of a network game sends the action first, and the other
    /// side does nothing. The tag is reported to the judge for real bases, and then the holder
    /// returns to HaveBall and the next action is chosen.
    /// </summary>
    public void OnBaseTag()
    {
        if (gameMgr.isNetworkGame)
        {
            if (IsOnDefense)
            {
                if (TAG_MANAGER.Info != null)
                    Match.Instance.matchProtocol.OnSend_N_MATCH_TAG(TAG_MANAGER.Info.Player, TAG_MANAGER.Info.Base, BASE_TAG_TYPE.Base_Tag_Action, TAG_MANAGER.TargetRunner, 0, 0);
            }
            else
            {
                return;
            }
        }
        
        ACT_MANAGER.TagAct(TAG_MANAGER.Info);
        switch(TAG_MANAGER.Base)
        {
            case DEFENSE_ACTION_BASE.Base1:
            case DEFENSE_ACTION_BASE.Base2:
            case DEFENSE_ACTION_BASE.Base3:
            case DEFENSE_ACTION_BASE.BaseH:
                gameMgr.OnJudgeReport(AI_REPORT.eAR_DEFENDER_BASE_TAG, TAG_MANAGER.TargetRunner, TAG_MANAGER.Base);
                break;
        }        
        TAG_MANAGER.PlayDone = true;
        GetPlayer(BallHavePlayer).State = DEFENSE_STATE_TYPE.HaveBall;
        BaseDefense();

        if(gameMgr.gameInfo.outCount >= 3)
        {
            FIELD_FORMATION_MANAGER.OnEvent(FIELD_FORMATION_EVENT.Inning_End);
        }
    }

    public void OnHomeRun()
    {

    }
    public void OnRunnerOut(bool bIsOut)
    {

    }

    /// <summary>
    /// A base button is acted on only when the user-control manager accepts it. Otherwise it may
    /// just be reserved for the next decision.
    /// </summary>
    public void OnBaseButton(DEFENSE_ACTION_BASE Base)
    {
        if (USER_CONTROL_MANAGER.OnBaseButton(Base))
        {
            BaseDefense(Base);
        }
    }

    /// <summary>
    /// Pitcher pickoff throw to Base. It is ignored if a steal, hold or wild pitch is already
    /// flagged. The flag is cleared only by OnHit and Reset. The pitcher gets the ball, and the
    /// clock restarts at zero.
    /// </summary>
    public void OnHold(DEFENSE_ACTION_BASE Base)
    {
        if (StealOrHoldOrWildPitch)
        {
            return;
        }
        StealOrHoldOrWildPitch = true;
        CurTime = 0.0f;
        BallHavePlayer = E_PLAYER_POSITION.ePP_P;
        GetPlayer(BallHavePlayer).State = DEFENSE_STATE_TYPE.PitcherHold;
        GetPlayer(BallHavePlayer).ActiveFeetCheck(5.0f);
        FIELD_FORMATION_MANAGER.OnEvent(FIELD_FORMATION_EVENT.Pitcher_Hold);

        // bOnDefense is true only in a network game where IsOnDefense is false, and then no throw
        // is set up here.
        bool bOnDefense = false;
        if (gameMgr.isNetworkGame == true && IsOnDefense == false)
            bOnDefense = true;

        if (!bOnDefense)
        {
            TIME_EXPECT_MANAGER.ExpectTime(GetPlayer(BallHavePlayer));

            DBaseDefenseTimeInfo SelectedBaseDefense = TIME_EXPECT_MANAGER.TimeExpectPerBase[(int)Base];

            // A pickoff is always planned as a toss, and its catch is never wide. The value stored
            // in baseTime is not used afterward.
            THROW_MANAGER.Setup(SelectedBaseDefense, CurTime, true);


            if (THROW_MANAGER.SetupDone)
            {
                SelectedBaseDefense.SetReachTime(THROW_MANAGER.Info.RealReachTime);
                SelectedBaseDefense.ReCalcBallStartTime(THROW_MANAGER.Info.BallStartTime);
                float baseTime = SelectedBaseDefense.GetReachTimeFromNow(CurTime, false);

                ACT_MANAGER.ThrowAct(THROW_MANAGER.Info);
                Invoke("OnThrowBallStart", OnThrowBallStart, THROW_MANAGER.Info.BallStartTime - CurTime);
                InvokedThrowStartTIme = THROW_MANAGER.Info.BallStartTime;
                Debug.LogFormat("송구 모션 시작 시간 {0}, 송구 시작 시간 {1}, 현재 시간 {2}", THROW_MANAGER.Time, THROW_MANAGER.Info.BallStartTime, CurTime);
                THROW_CATCH_MANAGER.Setup(SelectedBaseDefense, CurTime, true, false);
                FIELD_FORMATION_MANAGER.OnEvent(FIELD_FORMATION_EVENT.Throw_Decision);
                if (gameMgr.isNetworkGame && IsOnDefense)
                {
                    Match.Instance.matchProtocol.OnSend_N_MATCH_DEFENDER_THROW(THROW_MANAGER.Info, THROW_CATCH_MANAGER.Info);
                }
            }
        }

        // The clock starts and runner AI is told about the hold whether or not a throw was set up.
        SetPlay(true);
        gameMgr.runnerAIMgr.gameState.OnHold((Match.BaseType)Base);
    }

    public void Update()
    {

    }
    /// <summary>
    /// Gates DUpdate. While false, CurTime and all scheduled callbacks are frozen.
    /// </summary>
    bool Play = false;
    /// <summary>
    /// Seconds since the current phase started. It is zeroed at pitch start, hit, steal, hold and
    /// rewind.
    /// </summary>
    public float CurTime = 0.0f;
    /// <summary>
    /// Frame step for the defense. It advances the clock, fires due callbacks, updates every
    /// defender, polls catch idle and tags, and then updates the formation, in that order.
    /// </summary>
    public void DUpdate()
    {
        if (!Play)
        {
            return;
        }


        CurTime += Time.deltaTime;

        DInvokeManager.Update();

        // Fallback for a late throw release. For example, with a release time of 1.20 and a frame
        // taking CurTime from 1.18 to 1.21, a still-pending OnThrowBallStart is removed and called
        // directly, so it runs only once.
        if(DInvokeManager.IsInvoking("OnThrowBallStart"))
        {
            if (InvokedThrowStartTIme < CurTime)
            {
                DInvokeManager.RemoveInvoke("OnThrowBallStart");
                OnThrowBallStart();
            }
        } 

        for (int i = 0; i < DefensePlayer.Length; i++)
        {
            if(null != DefensePlayer[i])
                DefensePlayer[i].Update(CurTime, Ball);
        }

        if (CATCH_IDLE_MANAGER.SetupDone)
        {
            // When catch idle reports ready, BaseDefense runs again. The idle manager is reset
            // only if that started a play, so otherwise it keeps polling.
            if (CATCH_IDLE_MANAGER.Update())
            {
                BaseDefense();

                if (!IsPlayDone())
                {
                    CATCH_IDLE_MANAGER.Reset();
                }
            }
        }

        if (TAG_MANAGER.SetupDone && !TAG_MANAGER.PlayDone)
        {
            // A tag whose update fails is cancelled, and CancelTag then chooses a new action.
            if (!TAG_MANAGER.Update(CurTime))
            {
                CancelTag();
            }
        }

        FIELD_FORMATION_MANAGER.Update(CurTime);
    }

    /// <summary>
    /// Timing is not used, and this returns the catch type stored at the hit or wild pitch.
    /// </summary>
    public HITBALL_CATCH_TYPE RunnerJudgment_HitBall(RunnerBallJudgmentTiming Timing)
    {
        return this.HitBallCatchType;        
    }

    /// <summary>
    /// Applies a formation group for the current stadium. If no data is found, nothing changes,
    /// including CurrentFormationID. The runners on first and third, which may be null, are passed
    /// so the formation can shift for them.
    /// </summary>
    public void SetFormationShift(int formationGroupTID, bool bHomerunFormation = false)
    {
        FormationData data = DefenseFormationTBL.GetFormationData_ByGroupTID(Match.Instance.dataMgr.setInfo.stadiumTID, formationGroupTID);
        if (null == data)
            return;
        CurrentFormationID = formationGroupTID;
        Match.Player P_1b =gameMgr.playerMgr.GetPlayer(E_PLAYER_POSITION.ePP_RUNNER_1B);
        Match.Player P_3b = gameMgr.playerMgr.GetPlayer(E_PLAYER_POSITION.ePP_RUNNER_3B);
        FIELD_FORMATION_MANAGER.Reset(false);
        FIELD_FORMATION_MANAGER.OnFormationShift(data, bHomerunFormation, P_1b, P_3b);

    }

    /// <summary>
    /// Starting play clamps a negative CurTime to zero, and stopping it leaves the time unchanged.
    /// </summary>
    public void SetPlay(bool bPlay)
    {
        Play = bPlay;

        if (Play)
        {
            if (CurTime < 0.0f)
            {
                CurTime = 0.0f;
            }
        }
    }
    public void OnHitExpectDone()
    {
        FIELD_FORMATION_MANAGER.OnEvent(FIELD_FORMATION_EVENT.Hit_Ball_Expect_Done);
    }
    public void OnAfterThrow()
    {
        FIELD_FORMATION_MANAGER.OnEvent(FIELD_FORMATION_EVENT.Throw_Ball_After);
    }
    
    /// <summary>
    /// 타구를 잡는 수비수와 잡는 방식에 따라 타구 처리 종류를 정한다.
    /// </summary>
    /// <returns></returns>
    private HITBALL_CATCH_TYPE Decide_Hit_Catch_Type()
    {
        if (!HIT_CATCH_MANAGER.SetupDone || null == HIT_CATCH_MANAGER.CatchPlayer)
        {
            return HITBALL_CATCH_TYPE.HomeRun;
        }

        bool isInfielder = Match.MatchUtility.IsInFielder(HIT_CATCH_MANAGER.CatchPlayerRole);
        // Hit 타구, Fly 타구
        switch (HIT_CATCH_MANAGER.CatchType)
        {
            case DEFENSE_HIT_CATCH_TYPE.Ground_Easy:
            case DEFENSE_HIT_CATCH_TYPE.Ground_Hard:
            case DEFENSE_HIT_CATCH_TYPE.Ground_Diving:
            case DEFENSE_HIT_CATCH_TYPE.Ground_Linedrive:
                if (isInfielder)
                {
                    return HITBALL_CATCH_TYPE.EasyInfieldGround;
                }
                else
                {
                    float Dist = Vector3.Distance(Match.MatchUtility.GetBasePos(DEFENSE_ACTION_BASE.Base2), HIT_CATCH_MANAGER.CatchPos);
                    if (Dist > DDefine.Long_Hit_Dist_From_Base2)
                    {
                        return HITBALL_CATCH_TYPE.OutfieldHit_Long;
                    }
                    else
                    {
                        return HITBALL_CATCH_TYPE.OutfieldHit_Short;
                    }
                }
            case DEFENSE_HIT_CATCH_TYPE.Fly_Easy:
            case DEFENSE_HIT_CATCH_TYPE.Fly_Hard:
            case DEFENSE_HIT_CATCH_TYPE.Fly_Diving:
            case DEFENSE_HIT_CATCH_TYPE.Fly_Linedrive:
                if (isInfielder)
                {
                    return HITBALL_CATCH_TYPE.EasyInfieldFly;
                }
                else
                {
                    float Dist = Vector3.Distance(Match.MatchUtility.GetBasePos(DEFENSE_ACTION_BASE.Base2), HIT_CATCH_MANAGER.CatchPos);
                    if (Dist > DDefine.Long_Hit_Dist_From_Base2)
                    {
                        return HITBALL_CATCH_TYPE.EasyOutfieldFly_Long;
                    }
                    else
                    {
                        return HITBALL_CATCH_TYPE.EasyOutfieldFly_Short;
                    }
                }
        }
        return HITBALL_CATCH_TYPE.None;
    }
    /// <summary>
    /// These helpers pass straight through to Match.DCoreFunc with this core's game manager.
    /// </summary>
    public RunnerAI GetBaseAheadRunner(DEFENSE_ACTION_BASE TargetBase, bool bJudge = false)
    {
        return Match.DCoreFunc.GetBaseAheadRunner(gameMgr, TargetBase, bJudge);
    }
    public float GetRunnerRemainTime(DEFENSE_ACTION_BASE TargetBase)
    {
        return Match.DCoreFunc.GetRunnerRemainTime(gameMgr, TargetBase);
    }

    public void SetRunnerReachMotion(DEFENSE_ACTION_BASE TargetBase)
    {
        Match.DCoreFunc.SetRunnerReachMotion(gameMgr, TargetBase);
    }
}
