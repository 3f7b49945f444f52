public enum runDirection
{
    None = 0,   // 선언 후 활용이 아직 없음

    RunTo1B,    // 1루로 이동
    RunTo2B,    // 2루로 이동
    RunTo3B,    // 3루로 이동
    RunToH,     // 홈으로 이동

    Return1B,   // 1루로 복귀
    Return2B,   // 2루로 복귀
    Return3B,   // 3루로 복귀

    OnBatterBox,    // 대기 타자석
    OnBase1B,       // 1루에서 대기
    OnBase2B,       // 2루에서 대기
    OnBase3B,       // 3루에서 대기
    OnBaseH,        // 홈에서 대기

    TOTAL
}
