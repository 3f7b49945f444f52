/*
 * Holds a mission growth reward: the season and entry TIDs, experience and level before and after,
 * and the reward item.
 */
namespace Net
{
    public class MissionGrowReward
    {
        public int seasonTID;
        public int tID;
        public int startExp;
        public long endExp;
        public long prevExp;

        public int startLevel;
        public int endLevel;

        public ItemUnitEx reward;
    };
}
