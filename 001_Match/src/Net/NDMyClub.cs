/*
 * Data holders for club features: a lineup move count, another user's lineup with team records and
 * equipped cosmetics, card training and skill level-up results, and versus match points and
 * rewards. Only the record's win rate computes anything; every other member is a plain field.
 */
namespace Net
{
    public class LineupMoveInfo
    {
        public PlayerBase playerBase;
        public int count;
    }

    public class UserLineupInfo
    {
        public User.Account account;
        public Roster teamRoster;

        public Record actionRec;
        public Record highlightRec;

        public int teamGroupTID;
        public int emblemTID;
        public int staffTID;
        public int staffGrade;

        public int uniformTID;
        public int uniformEffTID;
        public int patchTID;
        public int patchEffTID;

        public class Record
        {
            public int winPoint;
            public int winCount;
            public int loseCount;
            public int drawCount;
            public int streakCount;
            public int prevRank;

            /// <summary>
            /// Returns the win percentage over wins, draws and losses, or 0 when nothing has been
            /// played or there are no wins. For example, 6 wins, 1 draw and 3 losses give 6 / 10 ×
            /// 100 = 60.
            /// </summary>
            public float winRate
            {
                get
                {
                    int totalPlay = this.winCount + this.drawCount + this.loseCount;
                    if (0 < totalPlay && 0 < this.winCount)
                        return ((float)this.winCount / totalPlay) * 100f;
                    return 0;
                }
            }
        }
    }


    public class CardTrainingResult
    {
        public int cardUID;
        public bool isBreak;
        public int trainingType;
        public int prevStat;
        public int currStat;
        /// <summary>
        /// Holds PlayerDetailStat.Max until a stat is assigned.
        /// </summary>
        public PlayerDetailStat detailStat = PlayerDetailStat.Max;
    }

    public class CardSkillLevelUpResult
    {
        public int cardUID;
        public bool isSuccess;
        public int slotIdx;
        public int prevSkillTID;
        public int nextSkillTID;
        public int useSkillPoint;
    }


    public class MyClubVersusMatchResult
    {
        public int              prevPoint;          // 이전 포인트
        public int              resultPoint;        // 게임 결과 적용 포인트
        public int              successPoint;       // 연승보상 적용 포인트
        public int              totalPoint;         // 최종 포인트
        public int              resultReward;       // 승패 보상
        public int              extraReward;        // 연승 보상.
        public int              recordReward;       // 기록 보상
        public long             prevExp;
    }
}
