//-- Desc : keys of MyClubCommonDefineTBL (the table is keyed by the numeric value)
public enum MyClubCommonDefineData
{
    None = 0,
    TrainingPointMax = 1,                   // 훈련 포인트 최대치
    AuctionPossibleCipherMax = 2,           // 경매 입력 가능 자릿수
    VERSUS_PLACEMENT_MATCH_MAX_COUNT = 3,   // 배치 경기 수
}
