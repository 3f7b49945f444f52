//-- Desc : keys of QuickMatchCommonDefineTBL (the table is keyed by the numeric value)
public enum QuickMatchCommonDefineData
{
    None = 0,
    FAVORITE_TEAM_MAX = 1,          // 즐겨찾기 팀 최대 수
    MATCHING_WAITING_TIME = 2,      // 매칭 대기 시간(초)
    READY_TIME = 3,                 // 준비 대기 시간(초)
    MATCHING_DELAY_TIME = 4,        // 랜덤 매칭 지연 시간(초)
    AIEmblem_DEFAULT_ID = 5,        // CPU 상대 엠블렘 ID
    AI_NICKNAME_DEFAULT_ID = 6,     // CPU 상대 닉네임 string ID
}
