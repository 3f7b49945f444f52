using System;

public enum THROW_CONDITION_TYPE
{
    None = 0,                               // 없음
    Front = 1,                              // 정면
    Back = 2,                               // 라인백
    ForeHand = 3,                           // 포핸드
    BackHand = 4,                           // 백핸드
    InFielder = 5,                          //     내야수 : true, 외야수 : false
    DistMin = 6,                            // 이동 거리 최소
    DistMax = 7,                            // 이동 거리 최대
    TargetBase = 8,                         // 타겟의 베이스
    Attribute = 9,                          // 속성
    DefenseStatMin = 10,                    // 수비 기량 최소
    DefenseStatMax = 11,                    // 수비 기량 최대
    CatchMotion = 12,                       // 캐치 액션 타입
    ThrowType = 13,                         // 송구 형태
    CatchRun = 14,                          // 달리면서 잡기
    Base1 = 15,                             // 1루 달려나가서 받을 시 움직임
    Base2 = 16,                             // 2루 달려나가서 받을 시 움직임
    Base3 = 17,                             // 3루 달려나가서 받을 시 움직임

    Max,
}
