/*
 * Holds a tournament reward result: the user's round number, the reward item and its count, and
 * the winner and runner-up with their win, loss and draw totals.
 */
namespace Net
{
    public class TournamentReward
    {
        public int                  userRoundNo;
        public int                  rewardItemTID;
        public int                  rewardCount;
        /// <summary>
        /// Both records are created at construction, so they are never null, while the winner and
        /// second users start out null.
        /// </summary>
        public Record               winnerRec = new Record();
        public Record               secondRec = new Record();
        public Championship.User   winner;
        public Championship.User    second;

        public class Record
        {
            public int                  winCount;
            public int                  loseCount;
            public int                  drawCount;
        }
    }
}
