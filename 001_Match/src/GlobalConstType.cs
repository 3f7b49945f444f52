// GlobalConstTBL 의 키 (행의 id = 이 값)
public enum GlobalConstType
{
    // AI 타자 스윙 판단 : 타격 포커스 (투구 성공/실패에 따른 판단 오차 반경)
    Hit_Focus_NORMAL = 0,
    Hit_Focus_POWER,

    // 스윙 케이스 (S4S, S4B, B4S, B4B) 확률과 선구안 최대치
    Swing_CASE1,
    Swing_CASE2,
    Swing_CASE3,
    Swing_CASE4,
    Swing_STRIKE_SWING_EYE_MAX,
    Swing_BALL_SWING_EYE_MAX,

    // 스트라이크존 바깥 거리 구간별 스윙 비율
    Swing_BALL_DISTANCE_AREA1,
    Swing_BALL_DISTANCE_AREA2,
    Swing_BALL_DISTANCE_AREA3,
    Swing_BALL_DISTANCE_AREA4,
    Swing_BALL_DISTANCE_AREA5,

    // 볼카운트별 스윙 비율
    Swing_0B0S,
    Swing_0B2S,
    Swing_3B1S,
    Swing_3B2S,
    Swing_2B0S,
    Swing_3B0S,

    // 투구 성공/실패별 스윙 비율
    Swing_PITCHING_FAIL,
    Swing_PITCHING_NORMAL,
    Swing_PITCHING_FAIL_BALL,
    Swing_PITCHING_NORMAL_BALL,

    // 투구 위치별 스윙 비율
    Swing_LOCATION_HL,
    Swing_LOCATION_HM,
    Swing_LOCATION_HR,
    Swing_LOCATION_VL,
    Swing_LOCATION_VM,
    Swing_LOCATION_VR,
    Swing_LOCATION_CENTER_H,
    Swing_LOCATION_CENTER_C,
    Swing_LOCATION_CENTER_L,

    // 헛스윙 확률 (구속/제구/무브먼트)
    MissSwing_SPD_MAX,
    MissSwing_SPD_MIN,
    MissSwing_CON_MAX,
    MissSwing_CON_MIN,
    MissSwing_MOV_MAX,
    MissSwing_MOV_MIN,

    // AI 투구 제구 성공/실패 보정
    AIPitchControl_FAIL,
    AIPitchControl_Normal,

    // AI 주자 귀루(홀드) 확률
    AI_1BRunner_Hold_PROTAGE_MAX,
    AI_1BRunner_Hold_PROTAGE_MIN,
    AI_2BRunner_Hold_PROTAGE_MAX,
    AI_2BRunner_Hold_PROTAGE_MIN,
    AI_3BRunner_Hold_PROTAGE_MAX,
    AI_3BRunner_Hold_PROTAGE_MIN,

    // AI 투수 몸쪽 공 확률 (볼카운트별)
    AIPitchingInside_First,
    AIPitchingInside_0S2B,
    AIPitchingInside_0S3B,
    AIPitchingInside_1S3B,
    AIPitchingInside_2S0B,
    AIPitchingInside_2S3B,
    AIPitchingInside_def,

    // AI 투수 한가운데 투구 확률
    CenterPitchingRatio,

    Max
}
