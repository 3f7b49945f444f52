public enum res_eff            // particle 이펙트 리스트
{
    powder_B = 0,       //풍력샷 Batter's (파워그래프의 1.5부터 강도가 증가하면서 powder의 크기를 키움
    powder_P,           //풍력샷 Pitcher's 
    total,
}
