using System;

using GameDataEnum;


public class DefenseConst_No_TBL
{
    public static readonly float Base_Self_Cover_Delay = 0f;

	//--- 수비 기본 상수값.
	public static readonly float Min_Normal_Catch_Time = 0.8f;
	public static readonly float Min_Diving_Catch_Time = 0.8f;
	
	public static readonly float Base_Catch_Dist			=		1.0f;
	public static readonly float Base_Catch_Dist_for_Calculate		=		1.5f;
	public static readonly float Base_Catch_Dist_for_Calculate_OneBound		=		2.5f;
	public static readonly float Default_CatcherPitcher_Delay = 0.5f;
	public static readonly float JustLook_CatcherPitcher_Delay = 2.0f;
	public static readonly float Long_Hit_Dist			=					55.0f;
	public static readonly float Max_Catch_Height			=				2.5f;
	public static readonly float Max_Catch_Try_Height  = 2.8f;			// 최대로 캐치가 가능한 높이 : hxPlayer::CheckReachableWallHeight에서 2.8을 사용하기 때문
	public static readonly float Max_Hand_Catch_Force		=				200.0f;							//--- 수비수가 잡을 수 있는 최대 공의 세기 450 -> 250m/s -> 200m/s
	public static readonly float Default_Catch_Delay_Motion	= 0.5f;								//--- 캐치 기본 모션 시간. 
	public static readonly float Default_Throw_Delay = 0.1f;			//--- 캐치를 하고 송구를 위한 공 체크까지의 딜레이. 송구 모션에 들어가지 않는 시간.
	public static readonly float Normal_Throw_Delay_Diff	= 0.05f;			//--- 평상시 송구 시작 최소 시간.
	public static readonly float Fast_Throw_Delay_Diff	= 0.2f;				//--- 서두르는 상황일때 송구 최소 시간 차이.
	public static readonly float Throw_Check_Tick			= 0.1f;							//--- 캐치후 송구를 위한 공 체크 Tick
	public static readonly float Infield_Ground_Hit_Timing = 3.5f;			// 내야수 송구가 3.5타임 안에 이루어지지 않으면 땀 땅볼 액션을 함.
	public static readonly float Ground_Bound_Angle_Correction_X = 1.25f;	// 땅에 튀며 진행하는 방향으로 보정하기 위한 X
	public static readonly float Ground_Bound_Angle_Correction_Y = 0.8f;	// 땅에 튀며 진행하는 방향으로 보정하기 위한 Y

	public static readonly float Infield_Fly_Pitcher_Yield			=			0.5f;				// 내야 파울 플라이에 대해서 투수가 양보할 시간
	public static readonly float Infield_Fly_Pitcher_Dist			=			5.0f;				// 내야 파울 플라이에 대해서 투수가 양보할 거리

	public static readonly float Default_Tag_Timing 		= 0.45f;			// 태그 타이밍
	public static readonly float High_Throw_Error_Catch_Delay		= 0.5f;			// 와일드 피치 했을대 리시브 하는 사람의 딜레이
	public static readonly float Throw_Tight_Diff = 1.0f;
	public static readonly float Home_Throw_Tight_Diff = 1.0f;
	public static readonly float Lead_Runner_Fake_Running_Throw_Buffer = 0.2f;	// 리드 주자(1루)에게 페이크 런닝 했을 때 송구를 하지 않는 시간. (0.1)
	public static readonly float Throw_Motion_Time_Infielder = 0.8f;
	public static readonly float Throw_Motion_Time_Outfielder = 1f;
	public static readonly float Jump_Catch_Hustle_Dist = 2f;			// 라인 드라이브 등을 점프로 캐치할 때는 이 시간 이상으로 넘겨간다
	public static readonly float Stand_Turn_Minimum_Angle = 20f;			// 이 각도 이상 틀어지면 빨리 돌아섬
	public static readonly float Stand_Turn_Big_Turn_Angle = 70f;			// 90도 90도로 틀어지면 몸을 크게 틀어줌
	public static readonly float Diving_Standup_Delay = 2f;			// 다이빙할 때 서있는 사람의 딜레이
	public static readonly float Fumble_Delay = 0.6f;			// 캐치에 실패하고 잡을 시간 (캐치 타이밍 + 이 시간)
	public static readonly float Tunnel_Delay = 0.4f;			// 먹통 처리 시간 0.35
	public static readonly float Wait_and_Catch_Max_Time = 2f;
	public static readonly float Min_Throw_Error_Dist			=			10.0f;				// 자연송구 시작 최소 거리
	public static readonly float Toss_Dist_New			=			10.0f;				// 자연 토스 최소 거리
	public static readonly float Long_Throw_Dist			=			41.0f;				// 송구 타이밍으로 송구 최대 가능 거리
	public static readonly float Juggle_Delay			=			0.8f;

	public static readonly float Out_Side_Check_Range			=			0.5f;				// 수비 지점에서 진루를 판단하는 공의 거리. 수비 지점에서 공까지 Range 이하이면 공으로 진루를 판단
  public static readonly float Move_Catch_Throw_Calc_Time = 0.35f;

	public static readonly float Default_Throw_Height 			= 2.2f;			// 던지기할 때 공의 높이 (상체의 높이일수도 있음)
	public static readonly float Default_Medium_Throw_Height 			= 1.25f;			// 중간정도의 송구시 공의 높이 (상체의 높이일수도 있음)
	public static readonly float Default_Toss_Height			=			1.0f;				// 토스 디폴트 높이

	public static readonly float Toss_Action_Time			=			0.4f;				// 토스 시간
  public static readonly float Normal_Throw_Action_Time			=			0.34f;				// 송구 동작 시간
  public static readonly float Fast_Throw_Action_Time			=			0.22f;				// 송구 동작 시간

  public static readonly float Long_Dist_Throw_Action_Time = 0.86f;

	public static readonly float Throw_Calculate_Saftey_Margin 			= 0.1f;				// 송구 프리딜레이에 이 위험도를 곱해준다
	public static readonly float Fumble_Orig_Catch_Time_Diff			=			0.5f;				// 캐치가 터지는 타이밍에 파더라도 이 주기 내에 체크하도록

	public static readonly float Pitcher_Hold_Motion_Time		=			0.2f;				// 투수가 런다운시 잡으려고 멈칫하는 딜레이

	public static readonly float Catcher_Steal_Motion_Time		=			0.47f;				//포수가 도루 저지시 일어나는 시간 (0.47   0.375   0.29)

	public static readonly float To_Realy_Throw_Min_Dist		=			10.0f;				//자연송구가 시작하는 거리


    // 펜스플레이 중 강화된 펜스 조작 매커니즘
    public static readonly float After_Fense_Play_Catch_Heght_Limit = 1.0f;   // 캐치라인에서 이 높이 이하면 펜스조작 실패
    public static readonly float After_Fense_Play_Reaction_Rate = 0.5f;       // 반응곱 값

	public static readonly float Pitcher_Catch_Yield_Time_Diff = 0.5f;

	public static readonly float Easy_Throw_Motion_Delay = 1.0f;						// 수비수 이지 송구 모션+캐치 딜레이
	public static readonly float Easy_Throw_Ball_Reach_Time = 1.0f;			// 수비수 이지 송구 모션+캐치 딜레이
	public static readonly float Easy_Throw_Time_Margin = 0.5f;

    #region 플레이어 이동속도에 의한 뛰기/걷기 상하체 별도 적용 상수

    //--- 수비수 두발 걸음걸이 속도. [일시적인 대응용. 상의 및 플레이어별로 Seed를 가지고 있어서 Data를 통하여 설정한다.]
    public static readonly float Run_Blend_Min_Speed = 1.5f;
    public static readonly float Run_Blend_Mid_Speed = 3.0f;
    public static readonly float Run_Blend_Max_Speed = 4.5f;

    //--- 수비수 두발 걸음걸이 속도일 경우의 상체/하체 모션 배율.
    public static readonly float Run_Blend_Min_Value = 0.5f;
    public static readonly float Run_Blend_Mid_Value = 1.0f;
    public static readonly float Run_Blend_Max_Value = 1.5f;

    #endregion

    public static readonly float TutorialCatcherThrowDelay = 0.8f;

    // 아웃 처리시에 야수들이 본진으로 돌아가는 모션의 체크들
	// 원래 1 - 2가 랜덤이었는데 요청으로 0.5 - 1로 값 축소
    public static readonly float Other_Player_Catch_End_Return_Min_Time = 0.5f;
    public static readonly float Other_Player_Catch_End_Return_Max_Time = 1.0f;
    public static readonly float Go_Dugout_Start_Min_Time = 0.5f;
    public static readonly float Go_Dugout_Start_Max_Time = 2f;
    public static readonly float Go_Dugout_Catch_Player_Time = 0.6f;
    public static readonly float Go_Dugout_Strike_Out_Pitcher = 0.1f;

    public static readonly float Catch_Stand1_End_Joy_Time = 0.5f;
    public static readonly float Catch_Stand2_End_Joy_Time = 0.5f;
    public static readonly float Catch_DoubleStep1_End_Joy_Time = 2f;
    public static readonly float Catch_DoubleStep5_End_Joy_Time = 2f;
    public static readonly float Catch_DoubleStep6_End_Joy_Time = 2f;
    public static readonly float Catch_BackStep1_End_Joy_Time = 1f;
    public static readonly float Catch_BackStep2_End_Joy_Time = 1f;
    public static readonly float Catch_Sliding1_End_Joy_Time = 1f;
    public static readonly float Catch_Linedrive1_End_Joy_Time = 1f;
    public static readonly float Catch_Linedrive4_End_Joy_Time = 1f;
    public static readonly float Catch_FenseJump1_End_Joy_Time = 3f;
	public static readonly float Catch_FenseJump2_End_Joy_Time = 3f;
    public static readonly float Catch_Diving_Special_End_Joy_Time = 3f;

    public static readonly float Wait_To_Rest_Check_Time_Min = 0f;
    public static readonly float Wait_To_Rest_Check_Time_Max = 2f;
    public static readonly float Wait_To_Rest_Chance = 30f;

    public static readonly float Infielder_Catch_Backup_Time = 0f;

    // 외부에서 타격을 체크해서 신경쓰지 못하는 것에 대한 구제
    public static readonly float Hit_Ball_Trace_Stop_Time = 0.6f;
    public static readonly float Hit_Ball_Trace_Turn_Time = 0.4f;
    public static readonly float Hit_Ball_Trace_Time_Infield = 1f;

    // 풀 송구일어날 때 다른 수비수들이 멈추는 것에 대한 대응
    public static readonly float Catch_Delay_Minus_Value = 0.3f;

    public static readonly float Move_Target_Throw_Power = 30.0f;
    public static readonly float Move_Catch_Throw_Ball_Arm_Length = 0.6f;
    public static readonly float Simul_Base_Catch_Delay_Time = 0.2f;
    public static readonly float Simul_Catch_Delay_Time = 0.45f;
    public static readonly float Base_Catch_Inning_End_Delay = 0.35f;


	
	//--- 송구 상수
	public static readonly bool THROW_EXPECT_NEW_VERSION = true;
	public static readonly float Base_Reaching_Time			=				0.3f;			// 베이스 달려가서 잡는 시간.
	public static readonly float Base_Reach_End_Time			=				0.3f;			// 베이스 달려가서 잡는 시간.
	public static readonly float Toss_Fly_Time_Min     =	0.3f;           // 위력 높고 멀 수록 올라간다. 40m/s 33m 이면 0.8초 정도
	public static readonly float Toss_Fly_Time_Max     =					0.8f;           // 위력 높고 멀 수록 올라간다. 40m/s 33m 이면 0.8초 정도
	public static readonly float Base_Reaching_Start_Dist			=		2.0f;			// 베이스 근접 시작 거리 
	public static readonly float Base_Reach_End_Start_Dist			=		1.0f;			// 베이스 근접 시작 거리
	public static readonly float Base_Reaching_Rotation_Time			=			0.25f;			// 베이스 근접 시작 거리
	public static readonly float Base_Reach_End_Rotation_Time			=			0.25f;			// 베이스 근접 시작 거리
	public static readonly float Base_Clear_Time			=				2.0f;			// 수비 후 베이스를 비켜서는데까지 걸리는 시간
	public static readonly float Base_Clear_Rotation_Time			=			1.0f;			// 수비 후 베이스를 비켜서고 방향전환하는까지 걸리는 시간 (0.3ㄷㄷㄷ)
	public static readonly float Slow_Throw_Margin			=				0.5f;			// 이 거리만큼 차이 안나면 일찍 출발 순수 송구 시간 만큼 가지고 있으면 느리게 출발. 듄다른 선수가 돌아와도 안 돌아옴
	public static readonly float Base_Tough_Catch_Margin			=				0.4f;
	public static readonly float Base1_Tough_Catch_Margin			=				0.8f;			// 1루만 더크게 받아줌

	public static readonly float Pitcher_1Base_Dist_Check_Margin			=				2.5f;			// 악송구 판단, 포수비트레이스에서 잘못된 베이스인데 가까우면 본래 베이스로 전체 변경하고 Dist_Check_Margin 로 판단하도록 한다.
	public static readonly float Pitcher_Base_Dist_Check_Margin			=				5.0f;			// 악송구 판단,

	public static readonly float Base_Same_Side_Dist_Check_Margin			=				3.0f;			// 같은편에 있는 공과 베이스와의 거리 체크. 이값만큼 차이가 나면 공 반대편으로 잡으러간다.
	public static readonly float Base_Same_Side_Check_Min_Dist			=				15.0f;			// 같은편에 있는 공과 베이스와의 거리 체크. 꼭 같은편에서만 잡을 것을 판단하는 최소거리 이상일 경우만
	public static readonly float Base_Same_Side_Check_Min_Angle			=				5.0f;			// 같은편에 있는 공과 베이스와의 거리 체크. 꼭 같은편에서만 잡을 것을 판단하는 최소각 이상일 경우만
	public static readonly float Base_Self_Cover_Check_Margin			=				0.5f;			// 투수 - 포수 직접 체크 범위. 이 범위 안에 들면 가장 가까운 선수/베이스로 변경해서 진행

	public static readonly float Move_Target_Toss_Dist_Max = 10.0f;

}
