public enum eIngameDirectionConst
{
    CAMEREA_VIEWRATE_STRIKEOUT_BATTER_MYTEAM,            // 타자 삼진, 내 팀 시점 비율
    CAMEREA_VIEWRATE_STRIKEOUT_PITCHER_MYTEAM,           // 투수 삼진, 내 팀 시점 비율

    Max
}
