public enum SimStat_B
{
    contact = 0,        // 컨택
    power,              // 파워
    battingEye,         // 선구안
    batControl,         // 배트 컨트롤
    guessHit,           // 히팅 타이밍
    impact,             // 임팩트
    followSwing,        // 팔로우 스윙
    runningSense,       // 주루 센스
    speed,              // 스피드
    Max
}
