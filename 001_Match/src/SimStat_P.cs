public enum SimStat_P 
{
    pitchControl = 0,   // 구위
    pitchPower,         // 구속
    mental,             // 정신력
    commandNormal,      // [정상]커맨드
    commandCrisis,      // [위기상황] 커맨드
    pitchSpeed,         // 투구 템포
    pitchMove,          // 구종 변화
    Max
}
