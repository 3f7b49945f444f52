/*
 * One row of the accumulated reward list: it shows the target count and fills up to rewards.Length
 * item slots from the row's reward list, hiding the slots that have no usable data.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Unit;
using Lorrotix.UI;

//누적 기록 보상 목록 아이템
public class ChallengeAccAchieveListItemUI : UIBase
{
    [SerializeField] private UILabel label_Value;
    [SerializeField] private UILabel[] label_Names;
    [SerializeField] private UnitItemUI[] rewards;

    public void Apply(ChallengeAchievementRewardData data)
    {
        UIUtil.SetText(label_Value, Manage.Utility.GetMoneyText(data.achievementCount));
        SetReward(data.rewardList);
    }
    private void SetReward(List<ChallengeAchievementReward> lst)
    {
        // label_Names is indexed alongside rewards, so it needs at least as many entries. A slot
        // past the end of lst, or whose item is not valid, is hidden together with its name; with
        // three slots and two rewards, the third slot is hidden.
        for (int i = 0; i < rewards.Length; ++i)
        {
            if (lst.Count <= i)
            {
                UIUtil.SetActive(rewards[i], false);
                UIUtil.SetActive(label_Names[i], false);
                continue;
            }

            ChallengeAchievementReward reward = lst[i];

            ItemUnitEx itemData = new ItemUnitEx(reward.rewardTID, (long)lst[i].rewardValue);
            if (false == itemData.isValid)
            {
                UIUtil.SetActive(rewards[i], false);
                UIUtil.SetActive(label_Names[i], false);
                continue;
            }
			
            UIUtil.SetActive(rewards[i], true);
            UIUtil.SetActive(label_Names[i], true);
            UIUtil.SetText(label_Names[i], itemData.itemData.nameStringTID);
            // Item shown with the xCOUNT name style.
            rewards[i].Apply(itemData, UnitItemUI.NameType.xCOUNT);
        }

}
}
