/// <summary>
/// Holds two static int team ids shared program-wide, zero until assigned.
/// </summary>
public static class SeasonAllStarDefine
{
    public static int aTeamTID;
    public static int bTeamTID;
}
