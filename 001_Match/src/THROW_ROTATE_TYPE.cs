/// <summary>
/// 송구 로테이션 값(타겟 방향)
/// </summary>
public enum THROW_ROTATE_TYPE
{
    None = 0,                   // 없음
    TO_TARGET = 1,              // 타겟 직선 방향
    TO_TARGET_90DEGREE = 2,     // 타겟 직선 방향 + 90도
    TO_TARGET_MINUS90DEGREE = 3,// 타겟 직선 방향 - 90도
    TO_TARGET_180DEGREE = 4,    // 180도 
}
