public enum batter_swing     // 타자 스윙 경과
{
    none = -1,            // 아무일 없음(기본값)
    hit_normal = 0,       // 0 : 일반 스윙
    hit_power = 1,        // 1 : 파워 스윙
    hit_homerun_1 = 2,    // 2 : 홈런 스윙 1
    hit_homerun_2 = 3,    // 3 : 홈런 스윙 2

    miss = 4,             // 4 : 파울 타격
    miss_out = 5,         // 5 : 헛스윙 삼진

    foul = 6,             // 6 : 파울(헛스윙 파울 포함)

    bunt_swing = 100,     // 번트 스윙 - 성공 앗
    bunt_foul = 101,      // 번트 파울
    bunt_miss = 102,      // 번트 헛탕
    bunt_out  = 103,      // 번트 타임아웃

    total
}
