/*
 * Holds the rewards for one ranking tier, given by rank type and a min-to-max rank range.
 */
using System.Collections.Generic;
using UnityEngine;

public class ChallengeRankData
{
   public int tID;

   public int rankType;
   
   public int min;

   public int max;

   public List<ChallengeRankReawrd> rewardList{ get; private set; } 

    public ChallengeRankData()
    {
        // Starts empty and is never null.
        rewardList = new List<ChallengeRankReawrd>();
    }
}
