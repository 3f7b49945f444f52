/// <summary>
/// 캐치 액션 타입
/// </summary>
public enum THROW_CATCH_TYPE
{
    None = 0,                               // 제자리에서 캐칭
    OnBaseCatch = 1,                        // 베이스를 밟고 캐칭
    RunningCatch = 2,                       // 이동 중 캐칭
}
