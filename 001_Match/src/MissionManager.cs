/// <summary>
/// Singleton owner of the four mission systems: daily missions, growth missions, achievements and
/// the hall of fame. Initialize creates only the ones that are missing and runs their setup (Load
/// for growth, Init for the others), so calling it again does not reset existing data. Destroy
/// tears each one down and sets it to null, so the next Initialize builds it fresh. The growth
/// wrapper methods do nothing, or return false or null, until the growth system exists.
/// DailyMission.AddMission and Mission.Utility reach their data through this singleton.
/// </summary>
public class MissionManager : Singleton<MissionManager>
{
    public DailyMission        dailyMission    { get; private set; }
    public Mission.Growth      growthMission   { get; private set; }
    public Achievement         achievement     { get; private set; }
    public Hof                 hof             { get; private set; }

    public void Destroy()
    {
        if ( null != dailyMission )
        {
            dailyMission.Destroy();
            dailyMission = null;
        }

        if ( null != growthMission )
        {
            growthMission.Destroy();
            growthMission = null;
        }

        if ( null != achievement )
        {
            achievement.Destroy();
            achievement = null;
        }

        if ( null != hof )
        {
            hof.Destroy();
            hof = null;
        }
    }

    public void Initialize()
    {
        if ( null == dailyMission )
        {
            dailyMission = new DailyMission();
            dailyMission.Init();
        }

        if ( null == growthMission )
        {
            growthMission = new Mission.Growth();
            growthMission.Load();
        }

        if ( null == achievement )
        {
            achievement = new Achievement();
            achievement.Init();
        }

        if ( null == hof )
        {
            hof = new Hof();
            hof.Init();
        }
    }

    public void Setting_Growth( int seasonTID, int missionTID, int count, bool isReceiveReward )
    {
        if ( null == growthMission )
            return;

        growthMission.Setting( seasonTID, missionTID, count, isReceiveReward );
    }
    public bool IsRewardGrowth( int seasonTID, int tID )
    {
        if ( null == growthMission )
            return false;

        return growthMission.IsReward( seasonTID, tID );
    }
    public Mission.GrowthBase GetGrowthDoing( int seasonTID )
    {
        if ( null == growthMission )
            return null;

        return growthMission.GetDoingMission( seasonTID );
    }
}
