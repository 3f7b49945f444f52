//-- Desc : one reward of a challenge achievement row (ChallengeAchievementRewardData.rewardList)
public class ChallengeAchievementReward
{
	public int rewardTID;	// item TID
	public int rewardValue;	// item count
}
