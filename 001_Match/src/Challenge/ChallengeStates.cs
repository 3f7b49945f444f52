/*
 * Small value types for challenge state: the user's weekly rank and point, a weekly schedule with
 * its expiry timer, progress counters for an achievement, remaining plays, and a weekly reward
 * item. Being structs, they are copied on assignment, so a change made to a copy does not reach
 * the stored value.
 */
namespace Challenge
{
    public struct UserInfo
    {
        public int weeklyRank;

        public int weeklyRankValue
        {
            get;
            private set;
        }

        /// <summary>
        /// Mutates this struct, so it must be called on the stored instance; called on a copy
        /// returned from a property, it changes only that copy.
        /// </summary>
        public void SetWeeklyRankPoint(int point)
        {
            this.weeklyRankValue = point;
        }
    }

    public struct WeeklyScheduleState
    {
        public int scheduleID;
        public int achievementKind;
        public ExpireTimer expireTimer;

        public WeeklyScheduleState(int scheduleID, int achievementKind, ExpireTimer expireTimer)
        {
            this.scheduleID = scheduleID;
            this.achievementKind = achievementKind;
            this.expireTimer = expireTimer;
        }
    }

    public struct AchievementState
    {
        public Achievement type;
        public int curr;
        public int max;

        public AchievementState(Achievement type, int curr, int max)
        {
            this.type = type;
            this.curr = curr;
            this.max = max;
        }

        public static AchievementState empty
        {
            get { return new AchievementState(); }
        }
    }

    public struct PlayCountState
    {
        public int current;
        public int max;

        public PlayCountState(int current, int max)
        {
            this.current = current;
            this.max = max;
        }

        /// <summary>
        /// With current 3 and max 5, play is allowed and remainPlayCount is 2; at current 5 neither
        /// reports plays left. The empty value is 0 of 0, so it never allows play.
        /// </summary>
        public bool isAblePlay
        {
            get { return (this.current < this.max); }
        }

        public int remainPlayCount
        {
            // Not clamped: a current above max gives a negative count, so 6 of 5 gives -1.
            get { return this.max - this.current; }
        }

        public static PlayCountState empty
        {
            get { return new PlayCountState(); }
        }
    }

    public struct WeeklyAchievementReward
    {
        public readonly int itemTID;
        public readonly int itemValue;

        public WeeklyAchievementReward(int itemTID, int itemValue)
        {
            this.itemTID = itemTID;
            this.itemValue = itemValue;
        }
    }
}
