/*
 * Holds one catch result: who catches, where, when and how high, plus the derived direction,
 * speeds and motion. DHitCatchFunc fills the core fields. SetupDetail then flattens the position,
 * derives direction and speeds, and asks DHitCatchFunc.SelectMotion for a motion unless one is
 * already set.
 */
using UnityEngine;
public class DHitCatchInfo
{
    // 판단할 Player
	public DPlayer					Player;

    // Hit Catch 타입
	public DEFENSE_HIT_CATCH_TYPE	Type;

	/// <summary>
	/// Set by DHitCatchFunc: 1 for a plain reach, 2 for tough, roll or fallback catches, and 3 for
	/// dynamic catches.
	/// </summary>
	public byte						CatchZone;
    // 시작 위치
    public Vector3                  StartPos;
    // 판단된 위치
    public Vector3                  Position;
    // 판단된 높이
    public float                    Height;
    // 판단된 시간
    public float                    Time;
    // Lofting Ball 여부
    public bool						IsFly;
    // 라인 드라이브 여부
    public bool                     IsLinedrive;
    // 좌우 파울 여부
    public bool                     IsPlayerFenceHit;

	public bool						IsFencePlay;

	public bool						IsToOriginalEndAct;

    // 수비 방향
    public DEFENSE_DIRECTION        Dir;
    // 포지션을 향하는 각도 계산
    public float                    CatchAngle;
    // 시속
    public float                    BallSpeed;

    /* 모션을 엮기 위해서 필요한 중간 계산 데이터들 */

	// 이동할 선수의 평균 스피드
	public float					AverageSpeedOfPlayer;
	/// <summary>
	/// Catch time minus the run-speed reach time; DecideMotionType compares it with
	/// Easy_High_Fly_Remain_Time.
	/// </summary>
	public float					RemainTimeWithBestSpeed;
	
	// 선택된 모션
	public DHitCatchMotionInfo		MotionInfo;

	// 움직이는 형태
	public HIT_CATCH_MOVE_TYPE		MoveType;	

    public DHitCatchInfo()
    {
        Init();
    }

    public void Init()
    {			
		Player = null;

        Type = DEFENSE_HIT_CATCH_TYPE.None;
        Position = Vector3.zero;
        Height = 0f;
		// MaxValue marks that no catch time has been found yet.
		Time = float.MaxValue;
        IsFly = false;
        BallSpeed = 0f;
        IsLinedrive = false;
        IsToOriginalEndAct = false;
        IsPlayerFenceHit = false;
		IsFencePlay = false;
        Dir = DEFENSE_DIRECTION.None;
        CatchAngle = 0f;

		AverageSpeedOfPlayer = 0f;
		RemainTimeWithBestSpeed = 0f;
		MotionInfo = null;
		MoveType = HIT_CATCH_MOVE_TYPE.None;
    }

    public void CalcBallSpeed(Vector3 pos1, Vector3 pos2, float fTime)
    {
        // A zero or negative time gives zero speed instead of dividing by it.
        if( fTime <= 0f )
        {
            BallSpeed = 0f;
            return;
        }

        // Only horizontal distance counts, and Vector3 is passed by value, so the callers' vectors
        // keep their height. For example, 10 units over 1 second gives 36.
        pos1.y = pos2.y = 0f;

        // 공의 시속 계산
        BallSpeed = Vector3.Distance(pos1, pos2) / fTime * 3600f / 1000f;
    }    
	
    public void SetupDetail()
    {         
		// Height keeps the catch height separately. Player must be set, or the next line throws.
		Position.y = 0f;
		StartPos = Player.FootStepPos;
		
		if (IsFly)
		{
			Type = DEFENSE_HIT_CATCH_TYPE.Fly_Easy;
		}
		else
		{
			Type = DEFENSE_HIT_CATCH_TYPE.Ground_Easy;
		}

		// Hit Catch 방향 계산
		Dir = DPlayerFunc.CalcDirection_WideSide( Vector3.Normalize( Vector3.zero - Player.FootStepPos), Player.GetPlayer().isLeftHand, Position - Player.FootStepPos, out CatchAngle );

		// 평균 스피드
		if (Time <= 0f)
		{
			AverageSpeedOfPlayer = 0f;
		}
		else
		{
			float fReactionTime = DDefine.CatchReactionTime;
			float fDist = Vector3.Distance(Player.FootStepPos, Position);

			if (Player.OnDelay)
			{
				fReactionTime += DDefine.Pitcher_Delay;
			}

			// Within the reaction time, the player's dynamic speed for the distance is used;
			// otherwise speed is distance over the time left after reacting, for example 6 / (2.5
			// - 0.5) = 3.
			if (Time < fReactionTime)
			{
				AverageSpeedOfPlayer = Player.Dynamic_Speed_By_Dist(fDist);
			}
			else
			{
				AverageSpeedOfPlayer = fDist / (Time - fReactionTime);
			}

			// BestSpeed 와의 시간차이
			RemainTimeWithBestSpeed = Time - Player.Catch_Reach_Time(Player.FootStepPos, Position, false, false, true);
		}

		/* 모션 선택 */
		if (MotionInfo == null)
		{
			// Runs after the fields above are set, because DecideMotionType reads
			// RemainTimeWithBestSpeed.
			MotionInfo = DHitCatchFunc.SelectMotion(this, out MoveType);
		}

		if(MotionInfo == null)
		{
			MoveType = HIT_CATCH_MOVE_TYPE.AT_BALL_REACH_TIME;
			// Falls back to motion id 101 when no table row matched.
			MotionInfo = DHitCatchMotionInfoTBL.GetData(101);
		}
    }
}
