using UnityEngine;

/// <summary>
/// 게임 모드 필터
/// </summary>
public enum GameModeFilter
{
    None = -1,
    Common,             //공통
    Quick,              //퀵시뮬
    MyClub,
    League,
    Max,
}
/// <summary>
/// 게임 속도 타입
/// </summary>
public enum GameSpeedType
{
    Versus_Speed ,           //대전
    Versus_Throw_Speed,
    Versus_Defense_Speed,
    AutoPlay_Speed ,         //위임
    AutoPlay_Throw_Speed ,
    AutoPlay_Defense_Speed,
    ManualPlay_Speed ,       //수동
    ManualPlay_Throw_Speed ,
    ManualPlay_Defense_Speed,
    Max
}
public enum GameConfigType
{
    ContactBoxMax,
    ContactBoxMin,
    ContactBoxExtMax,
    ContactBoxExtMin,
    ThrowDistance,
    StrikeZoneWidth,
    StrikeZoneHeight,
    StrikeZonePosY,
    StrikeZoneBeginPerone,
    StrikeZoneEndPerone,
    StealStartTimeMax,
    StealStartTimeMin,
    StealStartTimeMaxAI,
    StealStartTimeMinAI,
    ConditionEffectBest,
    ConditionEffectGood,
    ConditionEffectNormal,
    ConditionEffectBad,
    ConditionEffectWorst,
    StaminaEffect1st,
    StaminaEffect2nd,
    StaminaEffect3rd,
    StaminaEffect4th,
    StaminaEffect5th,
    CatcherMotionZone_Width,
    CatcherMotionZone_Height,
    CatcherMotionZone_PosY,
    LeftBuntLFoulDegree,
    LeftBuntRFoulDegree,
    LeftBuntLLineDegree,
    LeftBuntRLineDegree,
    LeftBuntLInfieldDegree,
    LeftBuntRInfieldDegree,
    RightBuntRFoulDegree,
    RightBuntLFoulDegree,
    RightBuntRLineDegree,
    RightBuntLLineDegree,
    RightBuntRInfieldDegree,
    RightBuntLInfieldDegree,
    BuntFoulDegreeRatioMax,
    BuntFoulDegreeRatioMin,
    BuntLineDegreeRatioMax,
    BuntLineDegreeRatioMin,
    BuntZone_Height_Degree_HI,
    BuntZone_Height_Degree_LO,
    BuntZone_Height_Degree_OFFSET,
    Bunt_Power_Max,
    Bunt_Power_Min,
    StatCompareMin,
    StatCompareMax,
    StatCompareOffsetMin,
    StatCompareOffsetMax,
    StrikeZoneDistance1,
    StrikeZoneDistance2,
    StrikeZoneDistance3,
    StrikeZoneDistance4,
    PenaltyPower1,
    PenaltyPower2,
    PenaltyPower3,
    PenaltyPower4,
    PenaltyPower5,
    Pitching_Control_Best,
    Pitching_Control_Power,
    Pitching_Control_Normal,
    Pitching_Control_Fail,
    PenaltyPowerConstMove,
    Hit_Positon_LH_Degree_Max,
    Hit_Positon_LH_Degree_Mid,
    Hit_Positon_LH_Degree_Min,
    Hit_Positon_LR_Degree_Min,
    Hit_Positon_LR_Degree_Mid,
    Hit_Positon_LR_Degree_Max,
    Hit_Timing_Degree_Fast_Max,
    Hit_Timing_Degree_Slow_Max,
    Hit_Manual_Contect_Degree_LR_Max,
    Hit_Manual_Contect_Degree_LR_Min,
    Hit_Manual_Contect_Degree_LH_Max,
    Hit_Manual_Contect_Degree_LH_Min,
    Hit_Zone_Contect_Degree_LR_Max,
    Hit_Zone_Contect_Degree_LR_Min,
    Hit_Zone_Contect_Degree_H_Min,
    Hit_Zone_Contect_Degree_H_Max,
    Hit_Zone_Contect_Degree_L_Min,
    Hit_Zone_Contect_Degree_L_Max,
    Hit_Zone_Contect_Degree_Ran_H,
    Hit_Zone_Contect_Degree_Ran_L,
    Hit_Zone_BattingEye_Degree_LH_Max,
    Hit_Zone_BattingEye_Degree_LH_Min,
    Hit_Zone_BattingEye_Degree_LH_Correct,
    Hit_Batter_Power_Outskirt,
    Hit_Batter_Power_Center,
    Hit_Batter_Power_Base,
    Hit_Manual_Contect_Variable,
    Hit_Manual_Power_Variable,
    Hit_Zone_Contect_Variable,
    Hit_Zone_Power_Variable,
    Hit_Timing_Power_Variable,
    Hit_Pitcher_Speed_Max,
    Hit_Pitcher_Speed_Min,
    Hit_Pitcher_Power_Variable1,
    Hit_Pitcher_Power_Variable2,
    Hit_Pitcher_Power_Variable3,
    Ball_Penalty_Decreas_Eye_Max,
    Ball_Penalty_Decreas_Eye_Min,
    Hit_Zone_Minus_Power_LH_Degree_Max,
    Hit_Zone_Minus_Power_LH_Degree_Min,
    Hit_Zone_Minus_Power_LH_Modify_Max,
    Hit_Zone_Minus_Power_LH_Modify_Min,
    Hit_Zone_Minus_Power_LH_Per_Power_Max,
    Hit_Zone_Minus_Power_LH_Per_Power_Min,
    Hit_Manual_Power_LH_Degree_Max,
    Hit_Manual_Power_LH_Degree_Min,
    Hit_Manual_Power_LH_Modify_Max,
    Hit_Manual_Power_LH_Modify_Min,
    Hit_Zone_Plus_Power_LH_Degree_Max,
    Hit_Zone_Plus_Power_LH_Degree_Min,
    Hit_Zone_Plus_Power_LH_Modify_Max,
    Hit_Zone_Plus_Power_LH_Modify_Min,
    Hit_Zone_Plus_Power_LH_Per_Contact_Max,
    Hit_Zone_Plus_Power_LH_Per_Contact_Min,
    Hit_Manual_Plus_Power_LH_Degree_Max,
    Hit_Manual_Plus_Power_LH_Degree_Min,
    Hit_Manual_Plus_Power_LH_Modify_Max,
    Hit_Manual_Plus_Power_LH_Modify_Min,
    Hit_Foul_Backnet_Default_Angle,
    Hit_Foul_Backnet_Protage_Contact_Max,
    Hit_Foul_Backnet_Protage_Contact_Min,
    Hit_Foul_Backnet_Plus_Angle_Max,
    Hit_Foul_Backnet_Plus_Angle_Min,
    HitBlendDeadZone_X,
    HitBlendDeadZone_Y,
    STEAL_STARTTIME_WORST_MAX,
    STEAL_STARTTIME_WORST_MIN,
    STEAL_STARTTIME_BEST_MAX,
    STEAL_STARTTIME_BEST_MIN,
    STEAL_STARTTIME_WORST_MAX_AI,
    STEAL_STARTTIME_WORST_MIN_AI,
    STEAL_STARTTIME_BEST_MAX_AI,
    STEAL_STARTTIME_BEST_MIN_AI,
    S_ZONE_BATTING_EYE_MIN,
    S_ZONE_BATTING_EYE_MAX,
    S_ZONE_BATTING_EYE_MIN_START,
    S_ZONE_BATTING_EYE_MAX_START,
    Max,
}

public enum DefaultDefenderData
{
    CatchProbablitySafeZone,
    CatchProbablityToughZone,
    CatchProbablityDynamicZone,
    SpeedSafeZone,
    StartSpeedSafeZone,
    SpeedToughZone,
    StartSpeedToughZone,
    SpeedDynamicZone,
    StartSpeedDynamicZone,
    FullSpeedReachDist,
    ThrowSpeed,
    ThrowSpeedDeviationRate,
    ThrowSpeedFrontRate,
    ThrowSpeedBackRate,
    ThrowSpeedForehandRate,
    ThrowSpeedBackhandRate,
    ThrowMotionTwoStepProb,
    ThrowWideProb,
    ThrowCatchDelayCancelProb,
    DefensePositionPenalty_Swift_Max,
    DefensePositionPenalty_Swift_Min,
    DefensePositionPenalty_Swift_Zero,
    DefensePositionPenalty_ThrowBallance_Max,
    DefensePositionPenalty_ThrowBallance_Min,
    DefensePositionPenalty_ThrowBallance_Zero,
    CatcherPastballBlockPer,
    FencePlayDelay,
    Max,
}

public enum DefaultPitcherData
{
    PitchingSpeedControl,
    PitchingTensionValueCenter,
    PitchingTensionValueBorder,
    PitchingTensionValueOutMost,
    PitchingTensionBoundary1,
    PitchingTensionBoundary2,
    PitchingTensionBoundary3,
    PitchingTensionBoundary4,
    PitchingTensionBoundary5,
    PitchingControlDirectionCenter,
    PitchingControlDirectionBorder,
    PitchingControlDirectionOutMost,
    PitchingTensionBoundary1Prob,
    PitchingTensionBoundary2Prob,
    PitchingTensionBoundary3Prob,
    PitchingTensionBoundary4Prob,
    PitchingTensionBoundary5Prob,
    PitchingCarelessPitchDefault,
    PitchingHitByPitchDefault,
    PitchingPastballDefault,
    PitchingCarelessPitchBallPower,
    PitchingCarelessPitchBallSpeed,
    PitchingCarelessPitchBallBreaking,
    PitchingFastBallPowerDefault,
    PitchingBreakingBallPowerDefault,
    PitchingBallPowerRand,
    PitchingBallSpeedRand,
    PitchingDecreaseStamina,
    PitchingDecreaseStaminaOther,
    PitchingPickOffDecreaseStamina,
    PitchingPickOffLimit,
    PitchingFatigueLimit,
    PitchingFatigueOwn,
    PitchingFatigueOther,
    PitchingStaminaRecovery,
    PitchingFatigueRecovery1,
    PitchingFatigueRecovery2,
    PitchingFatiguePanelty1,
    PitchingFatiguePanelty2,
    PitchingFatiguePanelty3,
    PitchingFatiguePanelty4,
    PitchingFatiguePanelty5,
    PitchingFatiguePaneltyValue1,
    PitchingFatiguePaneltyValue2,
    PitchingFatiguePaneltyValue3,
    PitchingFatiguePaneltyValue4,
    PitchingFatiguePaneltyValue5,
    PitchingPastballLocationHeight,
    PitchingHitByPitchLocationIncourse,
    PitchingPastballHAngle_Max,
    PitchingPastballHAngle_Min,
    PitchingPastballLAngle,
    PitchingPastballRAngle,
    PitchingPastballPower_Max,
    PitchingPastballPower_Min,
    Max,
}

public enum DefaultRunnerConstType
{
    BaseSpeedMPS_MAX  = 0,
    BaseSpeedMPS_MIN  = 1,
    BaseStartDelay_Spurt  = 2,
    BaseStartDelay_Normal  = 3,
    BaseStartDelay_GiveUp  = 4,
    BaseAdvCheckTime  = 5,
    BaseReturnCheckTime  = 6,
    BaseAdvCheckTimeGroundBall  = 7,
    BaseAdvCheckDistanceFlyBall  = 8,
    BaseLeadOffDistance  = 9,
    ReturnInputLength  = 10,
    Advance_Input_Length  = 11,
    Steel_Success_Protage  = 12,
    BaseRun_SlidingJudge_MAX  = 13,
    BaseRun_SlidingJudge_MIN  = 14,
    Steal_Judgement_Delay  = 15,
    Steal_Return_Delay  = 16,
    Steal_ReverseReturn_Protage  = 17,
    Steal_ReverseReturn_Delay  = 18,
    StealBase_SlidingJudge_MAX  = 19,
    StealBase_SlidingJudge_MIN  = 20,
    Steal_Acceleration_Length  = 21,
    Steal_DelayTime  = 22,
    total = 23,
}

public enum DefenseValueType
{
	Run,
	Catch,
	Throw,
	Stop,
	Tag,
	Ready,
	SlowDown,
	ErrorCatch,
	OnBaseStepMotion,
	OnCatchMotion,
	RunThrowCatch,
	FensePlayDirect,
}

public enum E_PITCHER_SITUATION {
	None,
	Admission,
	Change,
	SO,
	Win,
	Tire,
	HR,
	TOTAL,
}

public enum E_PITCHER_SO_TYPE {
	None,
	SO1,
	SO2,
	SOC1,
	SOC2,
	SOC3,
	SOC4,
	SOC5,
}

public enum E_PITCHER_HOLD {
	None,
	Hold1B,
	Hold2B,
	Hold3B,
	TOTAL,
}

public enum E_PARAMETER_JUDGE {
	tSO,
	tStrike,
	tBall,
	tFoul,
	tHit,
	tOut_Normal,
	tOut_Dynamic,
	tSafe_Normal,
	tSafe_Dynamic,
	tMove,
	bMoveComplete,
	bThrow,
	bLeft,
}

public enum E_PARAMETER_DEFENDER {
	bPitcherThrow,
	bPitcherHold,
	bHit,
	nPitcherThrowType,
	bCatcherCatch,
	bCatcherCatchEnd,
	CatcherCatchType,
	CatcherCatchDetailType,
	tSituationP,
	tSituationC,
	tSituationD,
	SituationType,
	SituationDetailType,
	bHomerunDerbyMode,

	TOTAL
}
public enum E_DEFENDER_SITUATION {
	None,
	Change,
}
public enum E_PLAYER_POSITION {
	ePP_NONE = 0,

	ePP_P,
	ePP_C,
	ePP_1B,
	ePP_2B,
	ePP_3B,
	ePP_SS,
	ePP_LF,
	ePP_CF,
	ePP_RF,

	ePP_DEF_MAX = ePP_RF,

	ePP_BATTER,
	ePP_RUNNER_1B,
	ePP_RUNNER_2B,
	ePP_RUNNER_3B,
	ePP_JUDGE_H,
	ePP_JUDGE_1B,
	ePP_JUDGE_2B,
	ePP_JUDGE_3B,
	ePP_COACH_1B,
	ePP_COACH_3B,
	ePP_RUNNER_TOTAL,

	TOTAL,
};

public enum E_CATCHER_SITUATION : int
{
	None,
	Win,
	Change,
	So,
	Rest,
	IBB,
	
	TOTAL,
}

public enum E_CATCHER_SO_THROW_TYPE 
{
	None = 0,
	TO_1B = 100,
	TO_P = 101,
	TO_3B = 102,
}

public enum E_CATCHER_CATCH_AREA
{
	None = 0,
	TopLeft,
	Top,
	TopRight,
	Left,
	Center,
	Right,
	BottomLeft,
	Bottom,
	BottomRight,
	//추가 외각
	ExTopLeft,
	ExTop,
	ExTopRight,
	ExLeft,
	ExRight,
	ExBottomLeft,
	ExBottom,
	ExBottomRight,

	TOTAL
}

public enum ForcedType
{
	Hit,
	Out,

	Max
};

public enum FieldType 
{
	Away = 0,
	Home = 1,

	Max,
}

public enum E_DEF_SITUATION_TYPE 
{
	eST_NONE = 0,
	eST_CHANGE_INNING,

	TOTAL
}
public enum GameNotiType
{
	None = 0,						//없음

	MissionDaily = 1,				//미션 - 일일
	MissionGuide = 2,				//미션 - 가이드
	MissionEvent = 3,				//미션 - 이벤트
	MissionGrow = 4,				//미션 - 성장
	MissionAchievement = 5,			//미션 - 업적

	FriendReward = 10,				//우정포인트 지급
	FriendRegist = 11,				//친구 신청 체크
	FriendRequestRecv = 12,			//친구 요청 받음 체크

	MailBox = 20,					//우편함 아이템

	ShopFree = 30,					//무료 가챠 제공
	MyClubHeadCoach = 100,			//감독 교체 가능
	MyClubFarmCoach = 101,			//파밍코치 교체 가능
	MyClubTrainer = 102,			//트레이너 교체 가능
	MyClubTrainingCoach = 103,		//트레이닝 코치 교체 가능
	MyClubExpMax = 104,				//구단 경험치 지급받아야 됨
}

public enum FriendDefineData
{
	ListMax = 0,			//친구 리스트 최대 숫자
	ListAcceptMax,		//수락대기 친구 리스트 최대 숫자
	ListSendMax,		//신청대기 친구 리스트 최대 숫자
	RecomMax,				//추천 친구 리스트 최대 숫자
	ListSearchMax,				//친구 검색 리스트 최대 숫자
	ListDeleteMax,
	SendLimitDay,		//친구신청 Time 제한
	RecomRefreshDelay,	//추천친구 갱신 딜레이
	FriendshipMax,				//우정포인트 최대치
	FriendshipDayStack,			//우정포인트 축적치 하루
	FriendshipRewardID,			//우정포인트 보상 아이템 ID
	FriendshipRewardValue,		//우정포인트 보상 아이템 Value
	FriendListDelLimitTime,				//친구 내리기 제한 시간(시간 단위로 가능)
	FriendRecomConditionUserlevel,		//유저 레벨에 따른 친구리스트 자격
	FriendRecomPrepareListCount,		//추천친구목록 처음준비리스트 수(state별, 랜덤으로)

	Max
}
public enum FriendState
{
	Normal = 0,
	Send,
	MyPointMax,				//내가 보관할 수 잇는 우정포인트 한계
	PointMax,				//상대에게 지급할 수 있는 우정포인트 한계
	Reward,					//상대에게 지급할 수 있는 우정포인트 있음 알림
	Receive,				//수령대기중인 우정포인트 잇음 알림
}

/// <summary>
/// 전방 방향 축
/// </summary>
public enum FwdDirection
{
	X_AXIS,
	Y_AXIS,
	Z_AXIS,
	MINUS_X_AXIS, 
	MINUS_Y_AXIS,
	MINUS_Z_AXIS,
}
public enum FIELD_FORMATION_EVENT
{
	None = 0,
	PitcherThrow_Ready,			// 투수 투구 시작
	Pitcher_Hold,				// 투수 주자 견제 상황
	Pitcher_ThrowMotion_Start,	// 투수 던지기 모션 시작
	Runner_Steal,				// 주자 도루 상황
	Steal_Defense,				// 도루에서 수비
	Wild_Pitch,					// 폭투 발생
	Batter_Hit,					// 타자의 컨텍
	Hit_Ball_Expect_Done,		// 타구를 포구할 야수가 모두 결정됨
	Hit_Ball_Catch,
	Hit_Ball_Catcher_Arrive_Position,
	Throw_Decision,				// 송구 신청
	Throw_Ball_Start,			// 송구
	Throw_Ball_After,			// 송구 이후(주자들 진루/귀루)
	Throw_Ball_Catch,			// 송구 캐치 성공
	Throw_Ball_Catch_Miss,		// 송구 캐치 실패
	Defender_Run_To_Base,		// 수비수가 베이스 커버하러 달림
	Runner_Reach_Base,			// 주자가 베이스 도착
	Runner_Start_To_Base,		// 주자 베이스 출발
	Runner_Back_To_Base,		// 주자 베이스 돌아감
	Base_Empty,					// 베이스에 단 한명의 주자도 남지 않음
	Game_Start,					// 게임 시작 시
	Inning_End,					// 이닝 종료 시
}
public enum FIELD_FORMATION_BEHAVIOUR
{
	None = 0,
	Look_Hit_Ball,              // 공을 쳐다본다
	Dash_To_Ball,               // 공을 쫒아 달린다
	Stop_Dash_To_Ball,          // 공을 쫒아 달리는 걸 멈춘다
	Cover_To_Base,              // 베이스로 커버러 달린다
	Cover_To_Base_Full_Speed,   // 베이스로 커버러 강하게 달린다
	Approching_Base,            // 베이스에 접근한다
	Cover_Near_Base,            // 베이스에 접근할 때 조심스럽게 가까이온다
	Jog_Near_Base,              // 베이스 근처에서 천천히 뛴다
	Walk_Near_Base,             // 베이스 근처에서 걸어서 온다
	Base_Ready,                 // 베이스 커버후 베이스 앞에서 송구 준비
	Near_Base_Ready,            // 베이스 근처로 다가와서 송구준비
	Base_Ready_Throw,           // 베이스 앞에서 커버 후 송구
	Move_To_Relay,              // 릴레이맨으로 이동
	Relay_Ready,                // 릴레이맨으로 송구 준비
	Move_To_Defense_Position,   // 수비 위치로 이동
	To_Defense_Position_1B,     // 1루 수비 위치로 이동
	Hustle_To_Ball,             // 공으로 전력질주
	Hustle_To_Ball_Action,
	Ready_Defense_Position,
	Idle_Stand,                 // 가만히 서 있는 상태
	Warm_Up,
	Go_Dugout,
}
public enum E_END_SITUATION_TYPE
{
	None,
	TURN_BACK,
	FB_CATCH_INNING_END_1,	// 공을 잡고 퇴장 1
	FB_CATCH_INNING_END_2,
	FB_CATCH_INNING_END_3,
	D_JOY_1,
	D_JOY_2,
	D_JOY_3,
	D_JOY_4,
	D_JOY_5,
	FB_THROW,
	FB_THROW2,
	WALK,
	RUN,
}

public enum E_DEF_RUN_CATCH_THROW_TYPE {
	RUN_CATCH_THROW_FRONT = 1,
	RUN_CATCH_THROW_BACKHAND,
	RUN_CATCH_THROW_FOREHAND,
	RUN_CATCH_THROW_BACKHAND2,
	RUN_CATCH_THROW_FOREHAND2,
}

public enum E_DEF_STEP_TYPE {
	STEP_FRONT = 1,
	STEP_BACK_FOREHAND,
	STEP_BACK_BACKHAND,
	STEP_FRONT_STOP,
	STEP_BACK_FOREHAND_STOP,
	STEP_BACK_BACKHAND_STOP,
	STAND_WAIT,
	STEP_FOREHAND,
	STEP_FOREHAND_STOP,
	STEP_BACKHAND,
	STEP_BACKHAND_STOP,
	STEP_BACK,
	STEP_AROUND = 20,
	//추가	
	STEP_WAIT = 21,					// 대기
	CALL_PLAY1 = 30,				// 콜플레이1
	CALL_PLAY2 = 31,				// 콜플레이2	
}

public enum E_DEF_RUN_START_TYPE
{
	NONE = 0,
	FRONT = 1,
	BACK,
	WATCH_FOREHAND,
	WATCH_BACKHAND,
	BACK_WATCH_FOREHAND,
	BACK_WATCH_BACKHAND,
	NORMALSPEED_START = 10,
	FRONT_NORMAL,
	BACK_NORMAL,
	WATCH_FOREHAND_NORMAL,
	WATCH_BACKHAND_NORMAL,
	FRONT_LESS_TRANSITION = 20,
	SUPER_SLOW = 30,
	INSTANT_FAST = 100,
	INSTANT_NORMAL = 101,
	WALK = 200,
	WALK_SLOW = 201,
	SIDESTEP_FOREHAND = 300,
	SIDESTEP_BACKHAND = 301,
}

public enum E_DEF_RUN_STOP_TYPE
{
	NORMAL_STOP = 1,
	NORMAL_SLOW_STOP,
	STOP_END_SITUATION,
	STOP_INNING_END_RUN,
	STOP_INNING_END_RUN2,
	STOP_INNING_END_RUN3,
	STOP_INNING_END_CEREMONY,
	STOP_INNING_END_CEREMONY2,
	STOP_INNING_END_CEREMONY3,
	STOP_INNING_END_CEREMONY4,
	FAST_STOP_BACKHAND = 13,	// 현진행 > 백핸드 스탑
	FAST_STOP_FOREHAND = 14,	// 현진행 > 포핸드 스탑
	INSTANT_STOP = 20,			// 제자리 Stop
	INSTANT_STOP_READY = 21,	// 제자리에 Stop -> Ready
	SLOW_STOP = 22,				// 느리게 제자리 Stop
	BASE_CLEAR = 30,
	REACH_BASE = 31,
	FENCE_PLAY_STOP_FOREHAND = 40,
	FENCE_PLAY_STOP_BACKHAND = 41,
}

public enum E_DEF_CATCH_TYPE_NEW
{
	none,
	NORMAL1 = 101,
	NORMAL2 = 102,
	NORMAL3 = 103,
	NORMAL4 = 104,
	NORMAL5 = 105,

	DOUBLE_STEP1 = 201,	//플라이볼 잡은 뒤 앞으로 스탭
	DOUBLE_STEP2 = 202,	//플라이볼 잡은 뒤 뒤로 스탭
	DOUBLE_STEP3 = 203,	//플라이볼 잡은 뒤 옆으로 스탭 1
	DOUBLE_STEP4 = 204,	//플라이볼 잡은 뒤 옆으로 스탭 2
	DOUBLE_STEP5 = 205,
	DOUBLE_STEP6 = 206,
	STEP1 = 301,	//라인드라이브 잡은 뒤 스탭
	STEP2 = 302,
	STEP3 = 303,
	STEP4 = 304,
	STEP5 = 305,
	STEP6 = 306,
	STEP7 = 307,
	STEP8 = 308,
	STEP9 = 309,
	STAND1 = 401,
	STAND2 = 402,
	STAND4 = 404,
	SIDE_STEP1 = 501,	//타구에 대한 옆 스텝
	SIDE_STEP2 = 502,	//타구에 대한 옆 스텝
	SIDE_STEP3 = 503,	//타구에 대한 옆 스텝
	DIVING1 = 601,	//포핸드 다이빙
	DIVING2 = 602,	//백핸드 다이빙
	DIVING3 = 603,	//1b 포핸드 다이빙
	HAND = 701,
	BACK_STEP1 = 801,	//포핸드 백 스텝
	BACK_STEP2 = 802,	//백핸드 백 스텝
	SLIDING1 = 901,	//슬라이딩
	SIDE_SLIDE1 = 1001,	//우 옆으로 슬라이딩
	SIDE_SLIDE2 = 1002,	//좌 옆으로 슬라이딩

	LINEDRIVE1 = 1101,
	LINEDRIVE2 = 1102,
	LINEDRIVE3 = 1103,
	LINEDRIVE4 = 1104,
	LINEDRIVE5 = 1105,
	LINEDRIVE6 = 1106,
	LINEDRIVE7 = 1107,
	LINEDRIVE8 = 1108,
	JUMP = 1201,
	FENSE_JUMP1 = 1301,
	FENSE_JUMP2 = 1302,
}
public enum E_DEF_LOOK_HIT_BALL_TYPE
{
	None = 0,
	Right = 1,  // R
	Left = 2    // L  
}
public enum E_DEF_BASE_CATCH_TYPE_NEW
{
	CATCH_RELAY = 0,
	BASECATCH_2 = 2,
	BASECATCH_3 = 3,
	BASECATCH_4 = 4,
	BASECATCH_5 = 5,
	BASECATCH_7 = 7,
	BASECATCH_8 = 8,
	BASECATCH_11 = 11,
	BASECATCH_12 = 12,
	BASECATCH_13 = 13,
	BASECATCH_14 = 14,
}

public enum E_DEF_CATCH_FAIL_TYPE
{
	RUN_CATCH_FAIL_FOREHAND = 1,   //포핸드 뛰면서 못 잡은것
	RUN_CATCH_FAIL_BACKHAND = 2,   //백핸드 뛰면서 못 잡은것
	JUMP_CATCH_FAIL_FRONT = 3,   //앞으로 점프해서 못잡은것
	JUMP_CATCH_FAIL_FOREHAND = 4,   //포핸드 점프해서 못 잡은것
	JUMP_CATCH_FAIL_BACKHAND = 5,   //백핸드 점프해서 못 잡은것
	SLIDNG_CATCH_FAIL = 6,   //슬라이딩하면서 못 잡은것
	DIVING_CATCH_FAIL_FOREHAND = 7,   //포핸드 다이빙 하면서 못 잡은것
	DIVING_CATCH_FAIL_BACKHAND = 8,   //백핸드 다이빙 하면서 못 잡은것
	FENSE_FAIL1 = 9,   //펜스플레이 실패
	FENSE_FAIL2 = 10,  //펜스플레이 실패
	FENSE_STOP = 11,
}
public enum EClientDB
{
	TestDB,

	InGameMissionDB,

	total,
}

//Animator.SetTrigger에서 사용하는 상수 문자열 자체가 퍼포먼스에서 손해 있으므로
//Animator 파라미터 값을 enum으로 미리 선언
public enum E_DEF_ANIMATOR_TRIGGER
{
	PitcherWait,
	StartPitcherHold,
	StartStealSituation,
	CatcherSign,
	tSituationP,
	tSituationC,
	tSituationNor,
	tCatcherCatch,
	tCatcherKnockdownReady,
	Max,
}
public enum EquipType
{
	Uniform = 1,   		// 유니폼

	Bat = 11,      		// 배트
	BatterGlove,   		// 타자글러브
	ElbowGuard,    		// 팔꿈치보호대
	AnkleGuard,    		// 발목보호대
	BatterGoggles, 		// 타자고글
	BatterDefGlove,    	// 타자디펜스글러브
	BatterSpikes,  		// 타자스파이크
	BatterNecklace,		// 타자목걸이
	BatterGuard,		// 타자상해보호대

	PitcherGoggles = 21,	// 투수고글
	PitcherGlove,   	// 투수글러브
	PitcherSpikes,    	// 투수스파이크
	PitcherNecklace,   	// 투수목걸이
	PitcherRosinbag,   	// 투수로진백
	PitcherBubblegum,   // 투수풍선껌

	Max,
}
public enum EffectSoundType
{
	CallBall = 1,                   //볼
	CallBall2 = 2,                  //볼2
	CallBall3 = 3,                  //볼3
	CallBaseOnBalls = 4,            //볼넷
	CallFair = 5,                   //페어
	CallFoul = 6,                   //파울
	CallHitByPitch = 7,             //몸에 맞는 공
	CallHomeRun = 8,                //홈런
	CallOut = 9,                    //아웃
	CallHomeOut = 10,               //홈아웃
	CallSafe = 11,                  //세이프
	CallHomeSafe = 12,              //홈세이프
	CallStrike = 13,                //스트라이크
	CallStrike2 = 14,               //스트라이크2
	CallStrikeOut = 15,             //삼진
	CallTime = 16,                  //타임

	CatcherCatch = 17,              //포수캐치
	DefenseCatch = 18,              //수비수캐치
	CatchMiss = 19,                 //놓쳤을때 소리
	DefenseThrow = 32,              //수비수던지기

	Hit1 = 20,                      //타격1
	Hit2 = 21,                      //타격2
	Hit3 = 22,                      //타격3
	Bunt = 23,                      //번트
	FenceHit = 24,                  //펜스에 맞았을 때
	HitMiss1 = 25,                  //헛스윙

	Score = 26,                     //득점

	CrowdCheerHit_Home = 27,
	CrowdCheerHomerun_Home = 28,
	CrowdIdle = 29,
	CrowdIdleFullcount = 30,
	CrowdJeer_Home = 31,
	RunnerSliding = 33,
	DefenderSliding = 34,

	PitchBall = 35,                 //투수의 투구
	HitByPitch = 36,                //투구가 타자의 몸에 맞았을 때
	HitBump = 37,

	BallAppear = 38,

	BurningCrowd = 39,
	CrowdCheerHit_Away = 40,
	CrowdCheerHomerun_Away = 41,
	CrowdJeer_Away = 42,

	Max = 43,
}
public enum EnableRunCheck
{
	not_reach_base_default,
	on_reach_base,					// 베이스에 도착함
	on_groundball,					// 그라운드 볼시 진루/귀루
	on_flyball,						// 플라이볼에 의한 진루/귀루
	on_throw,						// 누군가의 송구에 의한 진루/귀루
	total,

}
public enum GameObjectLayer
{
	Default = 0,
	TransparentFX = 1,
	IgnoreRaycast = 2,
	Layer3 = 3,
	Water = 4,
	Layer5 = 5,
	Layer6 = 6,
	Layer7 = 7,
	_3D = 8,
	UI = 9,
	Floor = 10,
	Shadow = 11,
	InvCollision = 12,
	VisCollision = 13,
	UI_Main = 14,
	UI_3D = 15,
	Floor_Mound = 16,
}
public delegate string GenerateKeyHandler(string uniqueKey, string key);

public delegate Vector3 GetPositionDelegate();
public delegate Vector3 GetFrontDelegate();
