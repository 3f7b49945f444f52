public enum pitcher_pitchform           // FPS 시점 투구폼
{
    both = 0,          // 투구폼 Both 시점
    set_position,       // 투구폼 FPS 시점 - 셋포지션
    wind_up,            // 투구폼 FPS 시점 - 와인드 업
}
