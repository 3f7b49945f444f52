//-- Desc : one reward of a challenge match (ChallengeMatchRewardData.rewardList)
public class ChallengeMatchReward
{
	public int rewardTID;	// item TID
	public int rewardValue;	// item count
}
