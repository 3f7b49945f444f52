/*
 * Plain data row whose reward list the constructor creates and callers then fill.
 */
using System.Collections.Generic;
using UnityEngine;
using LitJson;

public class ChallengeAchievementRewardData
{
  public int tID;                 // 0 : ID
  public int achievementKind;     // 1 : 達成条件(アチーブメントの種類)

  public int groupType;           // 2 : ChallengeRewardGroupType

  // ChallengeRewardGroupType毎にカウント定義が異なる
  public int achievementCount;    // 3 : RewardGroupType毎の条件

  /// <summary>
  /// Private setter: outside code can add rewards but cannot replace the list.
  /// </summary>
  public List<ChallengeAchievementReward> rewardList { get; private set; } // 報酬リスト

  public ChallengeAchievementRewardData()
  {
    // Created here so the list is never null.
    this.rewardList = new List<ChallengeAchievementReward>();
  }
}
