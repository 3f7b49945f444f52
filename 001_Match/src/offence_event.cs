/// <summary>
/// 공격 종료 타입(Offense_event)
/// 수정시 datamanager::getstring_offenceevent도 수정할것
/// [보류] 0이 아닌 타입에 대해서 별도의 event 규격을 부여할것. client에서 evtValue를 이용하지 못하고 있음
/// </summary>
public enum offence_event
{
    None = 0,   // 아웃 or 후속타자
    Admission,  // 출루 - 번트 or 히팅 / 낙구
    BB,         // 출루 (Base on ball) - 볼 4
    HBP,        // 출루 (Hit By Pitch) - 몸에 맞는 볼
    HR,         // 홈런
    SO,         // 삼진

    WALKOFF_HIT,    // 타석결과 0 = 안타로 인한 끝내기
    WALKOFF_RUN,    // 타석결과 0 = 후속주자의 진루로 인한 끝내기(QUEUE 캐릭터 문제시)
    WALKOFF_HOMERUN,    // 타석결과 0 = 후속주자의 홈런으로 인한 끝내기(QUEUE 캐릭터 문제시)   

    R_HR = 10,
    R_WALKOFF,
    R_CHANGE,
    R_STEAL,
    TOTAL
}
