public enum ScoreType
{
    Any = -1,       // 전체
    Draw = 0,       // 동점
    Lead = 1,       // 리드
    Chase = 2,      // 추격
}
