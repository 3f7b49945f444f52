/*
 * Data carriers for the homerun derby screens: MainMenuInfo holds a challenge id, a rank and a
 * record, and RankerInfo describes one user in the weekly ranking, with a comparison that orders
 * users by rank.
 */
namespace Challenge
{
    public struct MainMenuInfo
    {
        /// <summary>
        /// 홈런 더비 메인에서 필요한 정보
        /// </summary>

        // 챌린지 id
        public int tID;
        // 랭킹
        public int rank;
        // 기록
        public int achieveValue;
        
        public MainMenuInfo(int tID, int rank, int achieveValue)
        {
            this.tID = tID;
            this.rank = rank;
            this.achieveValue = achieveValue;
        }

        /// <summary>
        /// Valid only when tID is above zero, so a default-constructed value is invalid.
        /// </summary>
        public bool isValid
        {
            get { return (0 < this.tID); }
        }
    }

    public class RankerInfo
    {
        /// <summary>
        /// 주간랭킹에서 사용되는 유저정보
        /// </summary>
        public int accountID;           // 유저 accoutnID
        public int emblemTID;
        public int rank;
        public int point;
        public long accountExp;
        public string name;

        public int accountLevel
        {
            // Computed from accountExp through UserLevelTBL on every read rather than stored.
            get { return UserLevelTBL.GetLevel(this.accountExp); }
        }

        /// <summary>
        /// Orders ascending by rank, so when sorting, rank 1 comes before rank 3; equal ranks
        /// return 0.
        /// </summary>
        public static int CompareByRank(RankerInfo left, RankerInfo right)
        {
            if (left.rank < right.rank)
            {
                return -1;
            }
            else if (left.rank > right.rank)
            {
                return 1;
            }
            return 0;
        }
    }
}
