/*
 * Holds a challenge match's rewards under its ID and a contents-list ID.
 */
using System.Collections.Generic;
using UnityEngine;

public class ChallengeMatchRewardData
{
   public int tID;

   public int ChallegeContentsListTID;
   
    public List<ChallengeMatchReward> rewardList{ get; private set; } 

    public ChallengeMatchRewardData()
    {
        // Starts empty and is never null, so rewards can be added without a check.
        rewardList = new List<ChallengeMatchReward>();
    }
}
