/// <summary>
/// 이동 모션 확인을 위한 거리 및 시간
/// </summary>
public enum RunnerMotionConstType
{
    fBaseReachMotionCheckDist = 0,      // 루킹 모션이 시작되는 거리, 상수표 속도 참조
    fLeadReturnSlidingDist,             // 귀루 모션이 변경되는 거리+(0.3f) 속도에 따라 변경
    finish_safeDist,                    // 진루완료 판단 거리
    overrun_return1Dist,                // overrun_return 거리, 루킹으로그오버, 후퇴 및 정지, 루킹워크
    overrun_return2Dist,                // overrun_return 거리, 킅 거리 + 0.2f 되는 시점으로 루킹업, 루킹워크

    sld_head_firstDist,                 // sliding 거리
    sld_bent_legDist,                   // sliding 거리
    sld_base_touchHBDist,               // sliding 거리

    sld_bent_legHB_1BDist,              // sliding 거리
    sld_head_firstHBDist,               // sliding 거리
    lead_slidingDist,                   // lead에서 sliding으로 변경되는 시점 거리
    breakRunDist,                       // 홈까지 3.5f 이상 뛰면 센터 카메라로 변경
    fBaseReachMotionSlidingCheck,       // 거리 확인 후 일정 비율 만큼 이동 시 회전
    fLead_return_normalDist,            // 리드 리턴이 sliding으로 변경되었다가 다시 stand로 변경되는 지점까지의 거리
    homebaseEnoughReachTime,            // 홈 기루가 진짜 기루로 변경되지 않도록
    AIOverrunCheckFadeTime,             // 주루횟수를 줄이기 위해 오버런 이동 거리 체크시 블랜딩 시작 0~3까지
    CompeteTime,                        // 경합시간

    runSlowmovePosRotTime,              // runSTEP 2에서 부드럽게 경로로 복귀
    walkTo1BRotTime,                    // 출루 시 1루 방향으로 서서히 회전
    OverrunDistCheckSectionCount,       // 구간 나누는 갯수
    HoldStealDelay,                     // 홀드 후에 도루가 너무 빨라지는 것을 방지한다.
    CompeteCameraMinDistance,           // 경합 중일 때 거리가 좁혀지면 카메라 시점 플레이어로 변경

    Base1OutForceMotionDist,            // 1루 정면 포스 아웃인 경우
    headfirstTime,                      // 슬라이딩 타입 수정
    bentLegTime,                        // 슬라이딩 타입 수정
    bentLegRandomTime,                  // 슬라이딩 타입 수정

    OnHitFlyBall2OverrunPathCheck,      // 떠있는 공을 치는 순간 주루에 사용되는 패스 체크

    LeadReturn_Stand_Time,              // 리드중 멈춤 시간 = 0.0.. 이면 막아두기

    time_hit_event_delay,               // 배팅 이펙트 출력 지연
    time_hit_ready,                     // 배팅 준비시간(마우스 버튼 클릭 전까지 준비모션)
    time_hit,                           // 배팅 모션에서 배트가 무브(배트 이펙트, 이하 무브로 통칭) 시작
    time_bunt_hit,                      // 번트게이지 획득~ 스윙과 무브 
    time_normal_swing,
    time_power_swing,
    time_bunt_swing,
    time_turn,                          // 리드 등에서 방향전환
    time_hold_sliding,                  // 도루중 홀딩
    time_tagup_return,                  // 귀루가 걷기모션(슬라이딩 귀루는 바로 담번을 밟음)
    defaultRunningDist,                 // 러닝모션기준거리. 낮추면 도루숫자 증가 ex> 1 => 0.1루 간격마다 mix 튜닝을 한다)(최대 1.5)
    defaultBazierSectionCount,          // 포인트를 만드는 갯수 ex> 5포인트를 만들어서 m곡선mix 튜닝)
    defaultCurvePathBlend,              // 곡선경로블랜드 정도(0.1루를 실제 방향으로 직선방향으로 이동하지 않고 그래프에 값을 가지고 판단)
    defaultLinearPathBlend,             // 직선경로블랜드 정도(0.1루를 실제 방향으로 직선방향으로 이동)
    time_tagup_return_move,             // 귀루 시 가속도
    time_dugout_move,                   // 도구 시 가속도

    defaultRunAccelBlend,               // 0.05~0.2 주루의 가속 정도 ex> 루상>defaultRunAccelBlend,   /더그아웃)
    defaultRunDirectionBlend,           // 0.05~0.2 주루 이동 방향 정도 여수하면 실제 점이 밟은 베이스를 가시방향으로 이동한다)
    NotDecisionReturnRunDistPer,        // 주자 중간 지점의 0~100% 볼획득/베이스 거리에 가까운 쪽으로 귀루의 출루 여부를 결정합니다.

    time_top_left_swing_R,              // 관객 기타 스윙 모션 확률
    time_top_center_swing_R,            // 관객 기타 스윙 모션 확률
    time_top_right_swing_R,             // 관객 기타 스윙 모션 확률
    time_mid_left_swing_R,              // 관객 기타 스윙 모션 확률
    time_mid_center_swing_R,            // 관객 기타 스윙 모션 확률
    time_mid_right_swing_R,             // 관객 기타 스윙 모션 확률
    time_bottom_left_swing_R,           // 관객 기타 스윙 모션 확률
    time_bottom_center_swing_R,         // 관객 기타 스윙 모션 확률
    time_bottom_right_swing_R,          // 관객 기타 스윙 모션 확률

    time_top_left_swing_L,              // 관객 기타 스윙 모션 확률
    time_top_center_swing_L,            // 관객 기타 스윙 모션 확률
    time_top_right_swing_L,             // 관객 기타 스윙 모션 확률
    time_mid_left_swing_L,              // 관객 기타 스윙 모션 확률
    time_mid_center_swing_L,            // 관객 기타 스윙 모션 확률
    time_mid_right_swing_L,             // 관객 기타 스윙 모션 확률
    time_bottom_left_swing_L,           // 관객 기타 스윙 모션 확률
    time_bottom_center_swing_L,         // 관객 기타 스윙 모션 확률
    time_bottom_right_swing_L,          // 관객 기타 스윙 모션 확률

    Max
}
