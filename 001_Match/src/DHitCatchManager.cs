/*
 * Works out which defender fields a batted ball, where and when, and separately times a fielder
 * walking to pick up a dropped ball. OnHit clears the previous result, turns the ball's bounce
 * segments into catch windows in CatchableBoundBallList, asks DHitCatchFunc for each defender's
 * best reach, then narrows the candidates with Decide_Catch and WaitCatchCheck into the single
 * Info object. All public properties read that shared Info and return fixed defaults while it is
 * null. Setup_By_Network fills the same Info from received values instead of computing it.
 * SetupDone only turns true once a catcher has been fully set up, and Reset runs at the start of
 * each setup.
 */
using System.Collections.Generic;
using UnityEngine;

public class DHitCatchManager
{
	private DCoreManager coreManager;
	private DHitCatchInfo Info;
    /// <summary>
    /// Absolute time the catch move ends. It is copied from Info.Time after each successful setup
    /// and keeps its previous value when no catcher is found.
    /// </summary>
    public float MoveEndTime;
    /// <summary>
    /// Catch windows built by Parse_Ball_Catchable_Range. Each bounce segment can add up to two
    /// entries: a defensible window and a catchable window.
    /// </summary>
    public List<DHitCatchParseBoundBall> CatchableBoundBallList = new List<DHitCatchParseBoundBall>();

	public DHitCatchManager(DCoreManager cm)
	{
		coreManager = cm;
		Reset();
	}
    public bool SetupDone
    {
        get; set;
    }
    public bool PlayDone
    {
        get; set;
    }
    public DPlayer CatchPlayer {
        get
        {
            if (null == Info)
                return null;
            return Info.Player;
        }
    }
    public E_PLAYER_POSITION CatchPlayerRole {
        get
        {
            if (null == Info)
                return E_PLAYER_POSITION.ePP_NONE;
            if (null == Info.Player)
                return E_PLAYER_POSITION.ePP_NONE;
            return Info.Player.DefenseRole;
        }
    }
    public bool InfieldCatch { get 
        {
            if (null == Info)
                return false;
            if (Info.Player.DefenseRole == E_PLAYER_POSITION.ePP_LF ||
                Info.Player.DefenseRole == E_PLAYER_POSITION.ePP_CF ||
                Info.Player.DefenseRole == E_PLAYER_POSITION.ePP_RF)
                return false;

            return true;
        }
    } //내야 캐치인가. (이사람이 곤도라를 잡더라도 캐치인가)
    public bool IsInfieldFly { 
        get {
            return false;
        } 
    }
    /// <summary>
    /// Returns float.MaxValue without a catch, so any time comparison treats "no catcher" as a
    /// catch that never happens.
    /// </summary>
    public float Time { 
        get
        {
            if (null == Info)
                return float.MaxValue;
            return Info.Time;
        }
    }
    public DEFENSE_HIT_CATCH_TYPE CatchType { 
        get
        {
            if (null == Info)
                return DEFENSE_HIT_CATCH_TYPE.None;
            return Info.Type;
        }
    }
    public Vector3 CatchPos { 
        get
        {
            if (null == Info)
                return Vector3.zero;
            return Info.Position;
        }
    }
    public Vector3 StartPos { 
        get
        {
            if (null == Info)
				return Vector3.zero;
            return Info.StartPos; 
        }
    }
    public DHitCatchMotionInfo MotionData {
        get
        {
            if (null == Info)
                return null;
            return Info.MotionInfo;
        }
    }
    /// <summary>
    /// Falls back to AT_BALL_REACH_TIME when no Info exists, matching the fallback Setup_By_Network
    /// uses for a missing motion entry.
    /// </summary>
    public HIT_CATCH_MOVE_TYPE MoveType
    {
        get
        {
            if (Info == null)
                return HIT_CATCH_MOVE_TYPE.AT_BALL_REACH_TIME;
            return Info.MoveType;
        }
    }
    public bool ToOriginalEndAct
    {
        get
        {
            if (Info == null)
                return false;
            return Info.IsToOriginalEndAct;
        }
    }
    #region Function ################################################################################
	/// <summary>
	/// Drops the previous Info rather than clearing it, so a caller still holding the result of
	/// GetCatchInfo keeps the old object unchanged.
	/// </summary>
	public void Reset()
	{
		SetupDone = false;
        PlayDone = false;
        
        Info = null;
	}
    /// <summary>
    /// Rebuilds the list from scratch. Windows are converted from segment-local times to times
    /// measured from the hit by adding the segment's start time. Example: a segment starting at 1.2
    /// with a defensible range 0.3–0.9 and a catchable range 0.5–0.8 adds [1.5, 2.1] and then [1.7,
    /// 2.0].
    /// </summary>
    public void Parse_Ball_Catchable_Range(BallPhysics ball)
    {
        CatchableBoundBallList.Clear();
        for(int  idx = 0; idx < PhysicsUtil.cfBallImpactCount; idx++)
        {
            bool Add_Linear = true;

            float DefensableStart, DefensableEnd;
            float CatchableStart, CatchableEnd;
            
            var impact = ball.GetBallBounceItem(idx);
            // Skips empty slots and segments whose start position is NaN, which cannot be
            // evaluated.
            if (null == impact || float.IsNaN(impact.m_v3StartPos.y))
                continue;

            if (!impact.IsUsed)
                continue;


            // A segment with no range for this height limit contributes no window at all.
            if(! impact.GetCatchableRange(1.95f, out DefensableStart, out DefensableEnd, out CatchableStart, out CatchableEnd))
                continue;

            // The defensible window is only added when it starts strictly before the catchable
            // one. If it starts at or after it, only the catchable window is kept.
            if (DefensableStart >= CatchableStart)
                Add_Linear = false;


            if (Add_Linear)
            {
                DHitCatchParseBoundBall tmp = new DHitCatchParseBoundBall(
                    DefensableStart + impact.GetStartTime(),
                    DefensableEnd + impact.GetStartTime(),
                    impact.CalcPosition(DefensableStart),
                    impact.CalcPosition(DefensableEnd),
                    idx
                    );
                CatchableBoundBallList.Add(tmp);
            }
            {

                DHitCatchParseBoundBall tmp = new DHitCatchParseBoundBall(
                    CatchableStart + impact.GetStartTime(),
                    CatchableEnd + impact.GetStartTime(),
                    impact.CalcPosition(CatchableStart),
                    impact.CalcPosition(CatchableEnd),
                    idx
                    );
                CatchableBoundBallList.Add(tmp);
            }
        }
    }
    /// <summary>
    /// Order matters here. Reset clears the old result, the windows must be parsed before the
    /// per-player reach calculation reads them, and WaitCatchCheck may only replace a ground-ball
    /// result that Decide_Catch already chose.
    /// </summary>
    public void OnHit(BallPhysics ball)
    {
        Reset();
        Parse_Ball_Catchable_Range(ball);

        List<DHitCatchInfo> CatchDetailList = new List<DHitCatchInfo>();

        for (int i = 0; i < coreManager.DefensePlayer.Length; i++)
        {
            DHitCatchInfo defenseCatchInfo;
            // One entry is added per defender, in DefensePlayer order. Decide_Catch relies on
            // every entry having a Player.
            DHitCatchFunc.Calc_Best_Reach_Time(ball, coreManager.DefensePlayer[i], CatchableBoundBallList, out defenseCatchInfo);

            CatchDetailList.Add(defenseCatchInfo);
        }

        Info = Decide_Catch(CatchDetailList);
        Info = WaitCatchCheck(Info, ball);

		if (null != Info)
		{
            switch (Info.CatchZone)
            {
                case 1:
                    Debug.LogFormat("{0} 선수의 세이프 캐치 발동", Info.Player.DefenseRole);
                    break;
                case 2:
                    Debug.LogFormat("{0} 선수의 터프 캐치 발동", Info.Player.DefenseRole);
                    break;
                case 3:
                    Debug.LogFormat("{0} 선수의 다이나믹 캐치 발동", Info.Player.DefenseRole);
                    break;
            }

            // SetupDetail runs before the end-act flags and the fence ray test below, and those
            // steps read fields of the prepared Info.
            Info.SetupDetail();
			SetupDone = true;
            Info.IsToOriginalEndAct = false;
            // A caught fly with an end motion switches to the original end action when there is no
            // normal runner or there are already two or more outs.
            if (null != MotionData && MotionData.HasEndMotion != 0 && Info.IsFly)
            {
                //타자주자가 없을 떄,
                if (0 >= coreManager.gameMgr.runnerAIMgr.GetRunnerCount(runnerCountType.normal))
                {
                    Info.IsToOriginalEndAct = true;
                }
                if(2 <= coreManager.gameMgr.gameInfo.outCount)
                {
                    Info.IsToOriginalEndAct = true;
                }
            }

            // For reach-time moves to a point more than 90 units from the origin, a ray is cast at
            // height 0.2 from the fielder's feet toward the catch point. The ray reaches 3 units
            // past the point and hits only VisCollision. Any hit marks the run as blocked by the
            // fence. Fence plays skip this test.
            if (Info.MoveType == HIT_CATCH_MOVE_TYPE.AT_BALL_REACH_TIME ||
                Info.MoveType == HIT_CATCH_MOVE_TYPE.AT_BALL_REACH_TIME_2STEP)
            {
                if (Info.IsFencePlay == false && Info.Position.magnitude > 90.0f)
                {
                    Vector3 Target = Info.Position;
                    Vector3 Start = Info.Player.FootStepPos;
                    Start.y = Target.y = 0.2f;
                    int layer = PhysicsUtil.MakeLayer(GameObjectLayer.VisCollision);
                    RaycastHit hit;
                    if (Physics.Raycast(Start, (Target - Start), out hit, Vector3.Distance(Start, Target) + 3.0f, layer))
                    {//충돌
                        Info.IsPlayerFenceHit = true;
                    }
                }
            }
			MoveEndTime = Time;
            
		}
    }
    /// <summary>
    /// Rebuilds the catch from received values instead of simulation, so peers reproduce the same
    /// catcher, timing and motion. The catch position always has y = 0. An unknown defense role
    /// returns early with Info null and SetupDone false.
    /// </summary>
    public void Setup_By_Network(byte hitBallCatchType,
                                byte defenseRole,byte catchType, byte catchZone,
                                byte Dir, byte MoveType, bool IsFly, bool IsFencePlay,
                                float posX, float posZ, float Height,
                                float Time, float CatchAngle,
                                float BallSpeed, float AverageSpeedOfPlayer, float RemainTimeWithBestSpeed,
                                int MotionParameter)
    {
        Reset();

        DPlayer defendPlayer = coreManager.GetPlayer((E_PLAYER_POSITION)defenseRole);
        if (null == defendPlayer)
            return;

        coreManager.HitBallCatchType = (HITBALL_CATCH_TYPE)hitBallCatchType;

        Info = new DHitCatchInfo();
        Info.Player = defendPlayer;
        Info.Type = (DEFENSE_HIT_CATCH_TYPE)catchType;
        Info.CatchZone = catchZone;
        Info.Dir = (DEFENSE_DIRECTION)Dir;
        Info.MoveType = (HIT_CATCH_MOVE_TYPE)MoveType;
        Info.IsFly = IsFly;
        Info.IsFencePlay = IsFencePlay;
        Info.Position = new Vector3(posX, 0, posZ);
        Info.Height = Height;
        Info.Time = Time;
        Info.CatchAngle = CatchAngle;
        Info.BallSpeed = BallSpeed;
        Info.AverageSpeedOfPlayer = AverageSpeedOfPlayer;
        Info.RemainTimeWithBestSpeed = RemainTimeWithBestSpeed;
        Info.MotionInfo = DHitCatchMotionInfoTBL.GetData(MotionParameter);
        // A motion parameter missing from the table falls back to entry 1 and forces the plain
        // reach-time move type.
        if (Info.MotionInfo == null)
        {
            Info.MoveType = HIT_CATCH_MOVE_TYPE.AT_BALL_REACH_TIME;
            Info.MotionInfo = DHitCatchMotionInfoTBL.GetData(1);
        }

        Info.Player.State = DEFENSE_STATE_TYPE.HitCatch;
        if (Info.MotionInfo != null)
        {
            // The state end time and end motion time are measured from the catch time plus the
            // motion's delays, so they stay unset if even the fallback entry is missing.
            Info.Player.StateEndTime = Info.Time + Info.MotionInfo.DelayTime;
            Info.Player.EndMotionTime = Info.Time + Info.MotionInfo.CommonEndMotionTime;
        }

        // Same fence ray test as in OnHit, applied to the received position.
        if (Info.MoveType == HIT_CATCH_MOVE_TYPE.AT_BALL_REACH_TIME ||
            Info.MoveType == HIT_CATCH_MOVE_TYPE.AT_BALL_REACH_TIME_2STEP)
        {
            if (Info.IsFencePlay == false && Info.Position.magnitude > 90.0f)
            {
                Vector3 Target = Info.Position;
                Vector3 Start = Info.Player.FootStepPos;
                Start.y = Target.y = 0.2f;
                int layer = PhysicsUtil.MakeLayer(GameObjectLayer.VisCollision);
                RaycastHit hit;
                if (Physics.Raycast(Start, (Target - Start), out hit, Vector3.Distance(Start, Target) + 3.0f, layer))
                {//충돌
                    Info.IsPlayerFenceHit = true;
                }
            }
        }
        // Here Time is the parameter, not the property, and it equals the Info.Time assigned
        // above.
        MoveEndTime = Time;
        SetupDone = true;
    }
    /// <summary>
    /// A fly result takes priority: among fly candidates, the one whose catch point is closest to
    /// his feet wins, and catch time is ignored. Otherwise the earliest catcher wins, with two
    /// yield rules. Returns null when the list is empty or every time is float.MaxValue, because no
    /// time is then strictly smaller.
    /// </summary>
    private DHitCatchInfo Decide_Catch(List<DHitCatchInfo> catchDetailList)
    {
        float bestCatchTime = float.MaxValue;
        int bestPlayerIndex = -1;
        int flyPlayerIndex = -1;

        List<DHitCatchInfo> flyTempCatchInfo = new List<DHitCatchInfo>();

        for (int i = 0; i < catchDetailList.Count; i++)
        {
            if (catchDetailList[i].IsFly)
                flyTempCatchInfo.Add(catchDetailList[i]);

            // Ties keep the earlier index, so defender order decides equal times.
            if (catchDetailList[i].Time < bestCatchTime)
            {
                bestCatchTime = catchDetailList[i].Time;
                bestPlayerIndex = i;
            }
        }
        if (flyTempCatchInfo.Count > 0)
        {
            // bestCatchTime is reused here to hold a distance, not a time.
            bestCatchTime = float.MaxValue;
            for (int i = 0; i < flyTempCatchInfo.Count; i++)
            {
                float distance = Vector3.Distance(flyTempCatchInfo[i].Position, flyTempCatchInfo[i].Player.FootStepPos);
                if (distance < bestCatchTime)
                {
                    bestCatchTime = distance;
                    flyPlayerIndex = i;
                }
            }

            if (flyPlayerIndex >= 0 && flyPlayerIndex < flyTempCatchInfo.Count)
                return flyTempCatchInfo[flyPlayerIndex];
        }

        if (bestPlayerIndex >= 0 && bestPlayerIndex < catchDetailList.Count)
        {
            // The first baseman yields when there are two outs or no runners alive. Any second
            // baseman faster than Yield1BTo2BTime takes the ball, and failing that any pitcher
            // faster than that limit. The yielding player's time is not compared with the first
            // baseman's.
            if (catchDetailList[bestPlayerIndex].Player.DefenseRole == E_PLAYER_POSITION.ePP_1B)
            {
                bool Go2BFirst = false;
                if (coreManager.gameMgr.gameInfo.outCount == 2)
                    Go2BFirst = true;
                if (0 == coreManager.gameMgr.runnerAIMgr.GetRunnerCount(runnerCountType.alive))
                    Go2BFirst = true;

                if (Go2BFirst)
                {
                    for (int i = 0; i < catchDetailList.Count; i++)
                    {
                        E_PLAYER_POSITION role = catchDetailList[i].Player.DefenseRole;
                        if (role != E_PLAYER_POSITION.ePP_2B)
                            continue;

                        if (catchDetailList[i].Time < DDefine.Yield1BTo2BTime)
                            return catchDetailList[i];
                            
                    }

                    for (int i = 0; i < catchDetailList.Count; i++)
                    {
                        E_PLAYER_POSITION role = catchDetailList[i].Player.DefenseRole;
                        if (role != E_PLAYER_POSITION.ePP_P)
                            continue;

                        if (catchDetailList[i].Time < DDefine.Yield1BTo2BTime)
                            return catchDetailList[i];
                            
                    }
                }
            }
            // With a runner on second or third, the shortstop takes a third baseman's ball when he
            // arrives less than 0.5 later. Example: 3B at 2.0 and SS at 2.4 gives SS the ball,
            // because 2.4 < 2.5.
            if(catchDetailList[bestPlayerIndex].Player.DefenseRole == E_PLAYER_POSITION.ePP_3B)
            {
                bool RemainRunner = false;

                if (null != coreManager.gameMgr.runnerAIMgr.GetRunner(E_PLAYER_POSITION.ePP_RUNNER_2B))
                    RemainRunner = true;
                if (null != coreManager.gameMgr.runnerAIMgr.GetRunner(E_PLAYER_POSITION.ePP_RUNNER_3B))
                    RemainRunner = true;

                if (RemainRunner)
                {
                    for (int i = 0; i < catchDetailList.Count; i++)
                    {
                        E_PLAYER_POSITION role = catchDetailList[i].Player.DefenseRole;
                        if (role != E_PLAYER_POSITION.ePP_SS)
                            continue;

                        if (catchDetailList[i].Time < catchDetailList[bestPlayerIndex].Time + 0.5f)
                            return catchDetailList[i];
                    }
                }
            }
            return catchDetailList[bestPlayerIndex];
        }

        return null;
    }
    /// <summary>
    /// Turns a ground ball fielded by an infielder other than the catcher into a wait-and-catch at
    /// a later point, when the game situation allows it. Line drives, fence plays and flies, or a
    /// missing player, return the input unchanged.
    /// </summary>
    private DHitCatchInfo WaitCatchCheck(DHitCatchInfo Info, BallPhysics Ball)
    {
        if (null == Info || null == Info.Player || null == Info.Player.GetPlayer())
            return Info;

        if (Info.IsLinedrive || Info.IsFencePlay || Info.IsFly)
            return Info;

        bool valid = false;
        float Time = DDefine.WaitCatchCheckMaxTime;
        // Two or more outs, or no runners alive, allow the check with the normal time limit. A
        // runner on first allows it with the double-play limit, and that limit applies even when
        // two outs were already reached.
        if (Match.MatchUtility.IsInFielder(Info.Player.GetPlayer().playerRole) && 
            Info.Player.GetPlayer().playerRole != E_PLAYER_POSITION.ePP_C)
        {
            if (2 <= coreManager.gameMgr.gameInfo.outCount)
                valid = true;
            if (0 == coreManager.gameMgr.runnerAIMgr.GetRunnerCount(runnerCountType.alive))
                valid = true;
            else if (null != coreManager.gameMgr.runnerAIMgr.GetRunner(runnerIndex.Runner1B))
            {
                valid = true;
                Time = DDefine.WaitCatchCheckMaxTime_DoublePlay;
            }

        }

        if (valid)
        {
            //두 조건이 되면 찾아본다.
            float time = Ball.GetZPosTime(Info.Player.FootStepPos.magnitude);
            if (time <= Time)
            {
                Vector3 Target = Ball.GetPosition(time);
                if (time > Info.Time && Target.y < 1.0f)
                {
                    Vector3 Target_ = new Vector3(Target.x, 0, Target.z);
                    float reachTime = Info.Player.Catch_Reach_Time(Info.Player.FootStepPos, Target_, true, false, false);
                    // The fielder needs at least 0.4 of spare time. Example: a reach of 1.2
                    // against a ball time of 1.8 passes because 1.6 < 1.8, and a reach of 1.5
                    // fails.
                    if (reachTime + 0.4f < time)
                    {
                        Info.CatchZone = 1;
                        Info.Position = Target;
                        Info.Time = time;
                        // Height is stored as the ball height multiplied by 100, matching how the
                        // catch records height.
                        Info.Height = Target.y * 100;
                        Info.BallSpeed = 0;
                        // BallSpeed is zeroed first so that CalcBallSpeed works from the hit
                        // position to the new target over the new time.
                        Info.CalcBallSpeed(Ball.GetPosition(0), Target, time);
                        Info.MoveType = HIT_CATCH_MOVE_TYPE.GROUND_ARRIVE_AND_WAIT;
                        Info.MotionInfo = DHitCatchMotionInfoTBL.GetData(10101);
                        return Info;
                    }
                }
            }
        }


        return Info;
    }
    #endregion Function ################################################################################
    #region Update ################################
    public void Update()
    {
    }
    #endregion Update ################################
    public DHitCatchInfo GetCatchInfo()
    {
        return Info;
    }
}


/// <summary>
/// One catch window: absolute start and end times, the matching ground-plane points with height
/// dropped, and the index of the bounce segment it came from.
/// </summary>
public class DHitCatchParseBoundBall
{
    public float Start;
    public float End;
    public Vector3 vStart;
    public Vector3 vEnd;
    public int BoundIdx;
    public DHitCatchParseBoundBall(float start, float end, Vector3 vecStart, Vector3 vecEnd, int boundIdx)
    {
        Start = start;
        End = end;
        BoundIdx = boundIdx;
        //평면으로 계산하자.
        vStart = vecStart;
        vStart.y = 0;
        vEnd = vecEnd;
        vEnd.y = 0;
    }
}

/// <summary>
/// Timing record for recovering a dropped ball. Init resets only Time and Player, and leaves the
/// other fields as they were.
/// </summary>
public class DLoseBallCatchInfo //볼을 놓쳤을 때
{
    public float Time;//언제무엇을 하는가.
    public DPlayer Player;
    public Vector3 Position;
    public DHitCatchMotionInfo MotionData;
    public HIT_CATCH_MOVE_TYPE MoveType;
    public DLoseBallCatchInfo()
    {
        Init();
    }
    public void Init()
    {
        // A Time of -1 marks an unset record.
        Time = -1;
        Player = null;
    }
}
/// <summary>
/// Sets up the fielder who retrieves a dropped ball. Its Info object is created once and reused,
/// and Reset reinitialises it instead of replacing it.
/// </summary>
public class DLoseBallCatchManager
{
    private DCoreManager coreManager;
    public DHitCatchInfo Info = new DHitCatchInfo();

    public DLoseBallCatchManager(DCoreManager cm)
    {
        coreManager = cm;
        Reset();
    }
    #region Attribute ############################################################################
    public bool SetupDone
    {
        get; set;
    }
    public bool PlayDone
    {
        get; set;
    }

    public float Time { 
        get
        {
            return Info.Time;
        }
    }
    public DPlayer CatchPlayer {
        get
        {
            return Info.Player;
        }
    }
    public Vector3 CatchPos { 
        get
        {
            return Info.Position;
        }
    }
    public DHitCatchMotionInfo MotionData { 
        get
        {
            return Info.MotionInfo;
        }
    }
    public HIT_CATCH_MOVE_TYPE MoveType
    {
        get
        {
            if (Info == null)
                return HIT_CATCH_MOVE_TYPE.AT_BALL_REACH_TIME;
            return Info.MoveType;
        }
    }
    #endregion Attribute ############################################################################
    #region Function ################################################################################
    public void Reset()
    {
        SetupDone = false;
        PlayDone = false;
        Info.Init();
    }
    //타자가 아웃되는 시간
    public void Setup(DPlayer player, BallPhysics ball)
    {
        SetupDone = true;
        Info.Player = player;
        Info.MotionInfo = DHitCatchMotionInfoTBL.GetData(10105);
        Info.Time = 3.0f;


        // Tests drop times from 2.9 down to 1.1 in steps of 0.1. The fielder walks there at
        // Base_Cover_Speed_Walk after Pitcher_Delay. Each passing time overwrites the previous
        // one, so the earliest time that passes wins, and 3.0 stays when none does. Example: if
        // only 2.9 through 1.5 pass, Time ends at 1.5.
        for (int i = 29; i > 10; i--)
        {
            float dropTime = i / 10.0f;
            Vector3 dropPos = ball.GetPosition(dropTime);
            float delayTime = DDefine.Pitcher_Delay + (Vector3.Distance(player.FootStepPos, dropPos) / DDefine.Base_Cover_Speed_Walk);
            if (delayTime < dropTime)
                Info.Time = dropTime;
        }
        

        // The pickup point is read from coreManager.Ball at ground level, and the time then
        // becomes absolute by adding the current game time.
        Info.Position = coreManager.Ball.GetPosition(Info.Time);
        Info.Position.y = 0;
        Info.Time += coreManager.CurTime;
    }

    #endregion Function ################################################################################
    #region Update ################################
    public void Update()
    {
    }
    #endregion Update ################################
}
