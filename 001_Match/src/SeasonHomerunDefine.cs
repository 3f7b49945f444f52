public enum SeasonHomerunDefine
{
    PlayTime,               // 타격 시간
    PlayTime_Rematch,       // 타격 시간(재도전)
    BonusTime_Distance,     // 보너스 연출 시간
    BonusTime,              // 보너스 연출 시간
    Focus_Max,              // 집중력 최대 값
    Focus_Swing,            // 스윙시 감소 값
    Focus_Looking,          // 루킹시 감소 값
    Focus_Stat_100_91,      // 100~91 난이도
    Focus_Stat_90_81,       // 90~81 난이도
    Focus_Stat_80_71,       // 80~71 난이도
    Focus_Stat_70_61,       // 70~61 난이도
    Focus_Stat_60_51,       // 60~51 난이도
    Focus_Stat_50_41,       // 50~41 난이도
    Focus_Stat_40_31,       // 40~31 난이도
    Focus_Stat_30_21,       // 30~21 난이도
    Focus_Stat_20_0,        // 20~0 난이도
    AI_HitChance,           // AI가 거의 이김
    AI_HitChance_Rematch,   // AI가 거의 이김(재도전)
    RoundMax,               // 라운드 최대 수
    PitcherUID,             // 상대 투수 UID
    BallSpeed,              // 볼 스피드

    Max                     // max
}
