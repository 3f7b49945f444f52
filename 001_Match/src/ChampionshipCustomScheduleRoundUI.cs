/*
 * Fills a fixed set of seed-item slots with a contiguous slice of one round's matches, starting at
 * startIdx. A null round blanks every slot instead.
 */
using System.Linq;

using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;


using DG.Tweening;

public class ChampionshipCustomScheduleRoundUI : UIBase 
{
    #region Variables
    // 아이템들
    [SerializeField]
    private ChampionshipCustomScheduleSeedItemUI[] ui_MatchItems;


    [SerializeField]
    private RectTransform rt_Contents;
    #endregion


    #region 외부 호출
    public void Apply(Championship.Round round, int startIdx, int length) {
        if (null == round) {
            ApplyEmpty();
            return;
        }

        // The loop stops at the smaller of the slot count and length. Slots past that point keep
        // whatever they showed before.
        for (int i = 0, count = Mathf.Min(ui_MatchItems.Length, length); i < count; ++i) {
            Championship.RoundMatch roundMatch = round.Get(startIdx + i);

            ui_MatchItems[i].Apply(roundMatch);
        }

        // Forces an immediate layout pass so that size changes in the items take effect in this
        // same frame.
        LayoutRebuilder.ForceRebuildLayoutImmediate(rt_Contents);
    }

    public void ApplyEmpty() {
        foreach (var item in ui_MatchItems) {
            item.ApplyEmpty();
        }
    }
    #endregion
}
