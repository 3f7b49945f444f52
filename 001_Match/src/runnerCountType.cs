public enum runnerCountType
{
    normal = 0,   // 진행되는 모든 타자 + 주자
    alive,        // 활성화된 주자만(득점은 제외)
    dead,         // 아웃 카운트
    score,        // 득점 카운트
}
