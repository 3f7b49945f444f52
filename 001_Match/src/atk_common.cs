public enum atk_common     // step 전용
{                          // 현재 타석에서 쓰는 BaseMember
    tCurrBatter = 0,        // 현재 타석 진행 중인 타입
    tRun,                   // run
    tEvent,                 // event
    bLeft,                  // left
    bOut,                   // out
    nEventType,             // 마지막으로 진행한 이벤트 타입 0:아웃, 1:번분낙구, 2:희생플라이, 3:앗, 4:진루
    nEventDetailType,       // 3루 진루 + 홈 기루  ||  2루 진루  +  3루 진루
    total
}
