public enum UIEffectSound
{
    // 인게임 진입
    GameStart = 101,
    // 메뉴 선택
    MenuSelect = 102,
    // 확인
    Ok = 103,
    // 취소
    Cancel = 104,
    // 강화 성공
    Enchant_Success = 105,
    // 강화 실패
    Enchant_Fail = 106,
    // 선수 획득
    Get_Player = 107,
    // 일반 선수 획득
    Get_Player2 = 108,
    // 룰렛 돌기 시작
    Roulette_Start = 109,
    // T.O 입장
    Celebrate = 110,
    // 랜덤 선수 획득 연출
    Get_Random = 111,

    Next = 151,
    Suceess = 152,
    Failure = 153,

    Max = 154
}
