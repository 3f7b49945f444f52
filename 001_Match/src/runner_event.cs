/// <summary>
/// 주자 이벤트(의미는 runnerState와 다르며 runnerCtrl::runState는 weight가 있는 Base)
/// </summary>
public enum runner_event
{
    none = 0,                               // 없음
    turn,                                   // 턴 턴방지용 signal값
    hold,                                   // 홀드...
    tag_up,                                 // 태그업
    lead_return,                            // 리드되돌아가기
    ball_dead,                              // 움직임 정지
    half_way,                               // 하프웨이
    total
}
