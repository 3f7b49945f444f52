/*
 * Prepares the thrower's side of a throw and stores the result in one reused DThrowInfo, which the
 * read-only properties expose. Setup works from local defense timing: it picks the target point
 * and the throw direction, lets CalcSpeed fix the arrival time, then lets CalcDetail turn that
 * time into a launch speed and angle before a motion is chosen. Setup_By_Network copies values
 * that were already computed and only resolves the players and the motion locally. Both begin with
 * Reset and set SetupDone only at the end, so an early return on a missing player leaves SetupDone
 * false.
 */
using UnityEngine;

public class DThrowManager
{
	/// <summary>
	/// Used only by Setup_By_Network to turn field roles into players.
	/// </summary>
	private DCoreManager coreManager;

	public DThrowManager(DCoreManager cm)
	{
		coreManager = cm;

		Reset ();
	}

	public bool SetupDone { get; set; }
	public bool PlayDone { get; set; }

	/// <summary>
	/// One instance is kept for the manager's lifetime; Reset clears it through Init instead of
	/// replacing it.
	/// </summary>
	public DThrowInfo Info = new DThrowInfo();

	public float  Time          { get { return Info.Time; } }
	public DPlayer Player       { get { return Info.Player; } }
	public Vector3 TargetPos    { get { return Info.TargetPos; } }
	/// <summary>
	/// Launch angle in degrees, as set by CalcDetail or received from the network.
	/// </summary>
	public float  LH            { get { return Info.LHAngle; } }
	public float  SPEED         { get { return Info.Speed; } }
	public bool   throwWide		{ get { return Info.throwWide; } }

	public void Reset()
	{
		SetupDone = false;
		PlayDone = false;

		Info.Init();
	}

	public void Setup(DBaseDefenseTimeInfo DefenseInfo,
		float CurTime, bool bOnBaseCatch)
	{
		// Clearing first means a setup that bails out below leaves no values from an earlier
		// throw.
		Reset();

		if ( DefenseInfo == null || null == DefenseInfo.Player || null == DefenseInfo.Target )
		{
			return;
		}

		Vector3 targetPos = DefenseInfo.Target.FootStepPos;

		Info.bOnBaseCatch = bOnBaseCatch;
		// For a catch on the base aimed at a base up to Third in enum order, the ball goes to the
		// base itself rather than to the receiver's feet.
		if ( Info.bOnBaseCatch && DefenseInfo.Base <= DEFENSE_ACTION_BASE.Base3 )
		{
			targetPos = Match.MatchUtility.GetBasePos(DefenseInfo.Base);
		}

		Info.TargetBase = DefenseInfo.Base;

		Info.Player       = DefenseInfo.Player;
		Info.TargetPlayer = DefenseInfo.Target;
		Info.TargetPos    = targetPos;
		Info.bToss        = DefenseInfo.Toss;
		Info.bHold        = DefenseInfo.Hold;
		Info.bCancelDelay = DefenseInfo.CancelDelay;
		Info.bRunCatch    = DefenseInfo.PlayerOnRunningCatch;

		// The thrower's facing is the default; a cancelled delay during a running catch uses the
		// run vector instead.
		Vector3 dir = DefenseInfo.Player.gameObject.transform.forward;
		if ( Info.bCancelDelay && Info.bRunCatch )
		{
			dir = DefenseInfo.RunCatchMoveVector;
		}

		Info.Dir = DPlayerFunc.CalcDirection_WideForeHand( dir, DefenseInfo.Player.GetPlayer().isLeftHand,
			targetPos - DefenseInfo.Player.FootStepPos );
		// A positive TimeDiff means the throw is already late, so the direction is forced to
		// ForeHand and SelectMotion is told the same.
		if ( 0f < DefenseInfo.TimeDiff )
		{
			Info.Dir = DEFENSE_DIRECTION.ForeHand;
		}

		// スピード計算
		CalcSpeed( DefenseInfo.Player, Info.Dir, CurTime,
			DefenseInfo.GetReachTime(),
			DefenseInfo.ActionStartTime - DefenseInfo.StartTime,
			Vector3.Distance(targetPos, DefenseInfo.Player.FootStepPos) );

		Info.throwWide = DefenseInfo.ThrowWide;
		Info.throwBound = DefenseInfo.ThrowBound;

		// This must follow CalcSpeed because it reads Info.RealReachTime, and it aims at
		// Info.TargetPos as set above.
		CalcDetail( Info.RealReachTime, DefenseInfo.Player.FootStepPos, targetPos,
			DefenseInfo.Player.DefenseRole >= E_PLAYER_POSITION.ePP_LF,
			DefenseInfo.Base );

		Info.MotionInfo = DThrowFunc.SelectMotion( Info, CurTime, 0f < DefenseInfo.TimeDiff );

		// The general throw time is used when no motion was found.
		float mowTime = DDefine.General_Throw_Time;

		if ( null != Info.MotionInfo )
		{
			int param = Info.MotionInfo.ParameterValue;

			mowTime = Info.MotionInfo.MotionTime;
		}

		// The ball leaves one motion length after the action starts; for example, StartTime 1.0
		// and MotionTime 0.4 give BallStartTime 1.4.
		Info.Time = DefenseInfo.StartTime;
		Info.WaitTime = DefenseInfo.TimeDiff;
		Info.BallStartTime = Info.Time + mowTime;

		Info.throwWide = DefenseInfo.ThrowWide;
		Info.throwBound = DefenseInfo.ThrowBound;

		SetupDone = true;
	}

	public void Setup_By_Network(
		E_PLAYER_POSITION throwPlayerRole, E_PLAYER_POSITION throwTargetRole,
		DEFENSE_ACTION_BASE targetBase, Vector3 targetPosition,
		float fThrowStartTime, float fBallStartTime, float fBallReachTime, float WaitTime,
		float fThrowAngle, float fThrowSpeed, bool bThrowWide, bool bThrowBound, bool bOnBaseCatch, int motionParameter )
	{
		// Every value below comes straight from the arguments; no speed or angle is recomputed
		// here.
		Reset();

		DPlayer player = coreManager.GetPlayer(throwPlayerRole);
		DPlayer target = coreManager.GetPlayer(throwTargetRole);
		if ( null == player || null == target )
		{
			return;
		}

		Info.bOnBaseCatch = bOnBaseCatch;

		Info.Player       = player;
		Info.TargetPlayer = target;
		Info.TargetPos    = targetPosition;
		Info.TargetBase   = targetBase;
		Info.Time         = fThrowStartTime;
		Info.BallStartTime = fBallStartTime;
		Info.RealReachTime = fBallReachTime;
		Info.WaitTime      = WaitTime;
		Info.LHAngle      = fThrowAngle;
		Info.Speed        = fThrowSpeed;

		Info.throwWide	  = bThrowWide;
		Info.throwBound   = bThrowBound;

		Info.MotionInfo = DThrowMotionInfoTBL.GetData( motionParameter );
		// A motion id missing from the table falls back to motion 1.
		if ( null == Info.MotionInfo )
		{
			Info.MotionInfo = DThrowMotionInfoTBL.GetData(1);
		}

		SetupDone = true;
	}

	/// <summary>
	/// The flight time is distance over the thrower's speed, but never less than the expected time
	/// minus the motion start; the motion start is then added back. For example, Dist 30 at speed
	/// 30 gives 1.0; expect 1.5 with motionStart 0.3 floors it to 1.2, so RealReachTime is 1.5.
	/// </summary>
	private void CalcSpeed( DPlayer player, DEFENSE_DIRECTION dir, float CurTime, float expectReachTime,
		float motionStartTime, float Dist )
	{
		float tmpSpeed = DThrowFunc.CalcSpeed(player, dir, Dist);
		float reachTime = Dist/tmpSpeed;

		if (reachTime < expectReachTime - motionStartTime)
		{
			reachTime = expectReachTime - motionStartTime;
		}

		Info.RealReachTime = reachTime + motionStartTime;
	}

	/// <summary>
	/// Turns a flight time into launch speed and angle. The horizontal speed is distance over time
	/// plus half the total slowdown over that time. With distance 30, time 1.5 and a decrease
	/// constant of 2, z = 20 + 1.5 = 21.5 and y = 3.68, giving a speed of about 21.81 at about 9.7
	/// degrees.
	/// </summary>
	public void CalcDetail(float ReachTime, Vector3 StartPos, Vector3 EndPos,
		bool Outfielder, DEFENSE_ACTION_BASE toBase)
	{
		// Relay throws aim at the relay player's current feet, not at a stored point.
		if (Info.TargetBase == DEFENSE_ACTION_BASE.Relay && null != Info.TargetPlayer)
		{
			Info.TargetPos = Info.TargetPlayer.FootStepPos;
		}

		if (Info.throwWide)
		{
			// A wide throw moves the target through PhysicsUtil, given the ground-level vector
			// from the thrower to the target.
			Info.TargetPos = PhysicsUtil.CalcAdjustXZPosition(Info.TargetPos - new Vector3(StartPos.x, 0, StartPos.z), Info.TargetPos, 1, 0);
		}

		Vector3 endP = Info.TargetPos;

		float fReachTime = ReachTime;
		Vector3 startP = StartPos;
		// Heights are dropped, so distance and direction are horizontal only.
		startP.y = 0;
		endP.y = 0;

		float tmpSpeeddDecrease = BallPhysicsConstantsTBL.GetData(BallPhysicsConstantsType.ThrowBallSpeedDecrease);
		float decreaseSpeed = fReachTime * tmpSpeeddDecrease;
		float z = (Vector3.Distance(startP, endP) / fReachTime) + decreaseSpeed / 2;

		Info.vDir = Vector3.Normalize(endP - startP);

		// The vertical speed grows linearly with flight time; for example, 1.2 s gives 2.943.
		float y = 2.4525f * fReachTime;
		if ( Info.throwBound )
		{
			// A bouncing throw replaces the vertical speed with the one computed for a single
			// bounce.
			y = DThrowFunc.CalcOneBoundYSpeed(Vector3.Distance(startP, endP) / fReachTime, startP, endP, StartPos.y);
		}

		Info.Speed = Mathf.Sqrt(z * z + y * y);
		Info.LHAngle = Mathf.Atan2(y, z) * Mathf.Rad2Deg;
	}

	/// <summary>
	/// Same as CalcDetail but with no slowdown term and no relay, wide or bound handling; only the
	/// start point is flattened, so EndPos.y still counts in the distance.
	/// </summary>
	public void CalcDetailEvenSpeed( float ReachTime, Vector3 StartPos, Vector3 EndPos )
	{
		float fReachTime = ReachTime;
		Vector3 startP = StartPos;
		startP.y = 0;

		float z = Vector3.Distance(startP, EndPos) / fReachTime;

		Info.vDir = Vector3.Normalize(EndPos - startP);

		float y = 2.4525f * fReachTime;

		Info.LHAngle = Mathf.Atan2(y, z) * Mathf.Rad2Deg;
		Info.Speed = Mathf.Sqrt(z * z + y * y);
	}

	public void Update()
	{
	}
}
