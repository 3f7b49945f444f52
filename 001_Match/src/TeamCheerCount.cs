// 팀 응원가 갯수
public enum TeamCheerCount
{
    Max = 5                                         // 응원가 최대 개수
}
