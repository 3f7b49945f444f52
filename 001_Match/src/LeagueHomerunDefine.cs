//-- Desc : keys of LeagueHomerunDefineTBL (the table is keyed by the numeric value)
public enum LeagueHomerunDefine
{
    None = 0,
    PitcherUID = 1,     // 홈런더비 투수 카드 TID
}
