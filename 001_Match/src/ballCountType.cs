public enum ballCountType
{
    Any = -1,       // 전체
    None = 0,       // 0개, 32비트 이상으로는 불가
    One = 1,        // 1개
    Two = 2,        // 2개
    Three = 3,      // 3개
}
