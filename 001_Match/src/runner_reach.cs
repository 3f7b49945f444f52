public enum runner_reach
{
    none = 0,
    base1_normal,               // 1 : 루킹업 이후의 모션
    base1_compete_1,            // 2 : 경합1
    base1_compete_2,            // 3 : 경합2

    base1_out,                  // 4 : 아웃
    base1_over_return_1,        // 5 : 그냥 아웃
    base1_over_return_2,        // 6 : overrun 등에 의한 후퇴
    base1_break,                // 7 : 오버런 or 슬라이딩 도중 판정
    base1_total,
    base23_normal = 100 * 1,    //정상 도착
    base23_break,
    base23_head_first,
    base23_leg,
    base23_over_return,
    base23_total,
    base4_touch = 100 * 2,  // 홈에 서서 터치
    base4_leg,
    base4_head_first,

    base4_normal,
    base4_total,
}
