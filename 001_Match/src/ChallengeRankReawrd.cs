//-- Desc : one reward of a challenge ranking tier (ChallengeRankData.rewardList)
public class ChallengeRankReawrd
{
	public int rewardTID;	// item TID
	public int rewardValue;	// item count
}
