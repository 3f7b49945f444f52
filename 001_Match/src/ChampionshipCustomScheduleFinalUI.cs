/*
 * Shows the final match of a custom championship: the champion's slot, the final's two scores, and
 * a header built from the room's round count and room name. Apply takes the last round and passes
 * its first match, or null, to ApplyWinner. ApplyWinner reads the shared ChampionshipManager
 * custom mode to find the winner by seed number and the player's current round number. Whether a
 * winner was found decides which of the empty and winner panels is shown. Init must run first,
 * because it sets the static string that the per-match refresh never touches.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

using Lorrotix.UI;
using Manage;
using Unit;

using DG.Tweening;

public class ChampionshipCustomScheduleFinalUI : UIBase {
    #region Variables
    [SerializeField]
    private UnitStringUI            unit_Strings;

    [SerializeField]
    private ChampionshipCustomScheduleUserItemUI    ui_Winner;

    [SerializeField]
    private GameObject              go_Empty;

    [SerializeField]
    private GameObject              go_Winner;

    [SerializeField]
    private Text                    text_Playing;
    [SerializeField]
    private Text                    text_Result;
    [SerializeField]
    private Text                    text_TopScore;
    [SerializeField]
    private Text                    text_BotScore;
    #endregion


    #region Properties
    private ChampionshipManager champMgr { get { return Singleton<ChampionshipManager>.Inst; } }
    #endregion

    
    #region 외부 호출
    public override void Init() {
        base.Init();

        // Slot 0 of the string unit gets its text only here, so calling Apply without Init leaves
        // that label unset.
        UnitStringUI.Set(unit_Strings, 0, 950064);
    }

    public void Apply(Championship.Round round) {
        // A null round and a round with no first match both lead to the same empty view through
        // ApplyWinner(null).
        Championship.RoundMatch finalMatch = null != round ? round[0] : null;
        if (null == finalMatch) {
            ApplyWinner(null);
            return;
        }

        ApplyWinner(finalMatch);
    }
    #endregion


    #region 우승자 관련
    void ApplyWinner(Championship.RoundMatch finalMatch) {

        // The winner is null when there is no match or when the winning seed matches no member,
        // and that null turns on go_Empty and hides go_Winner.
        Championship.User winner = finalMatch != null ? champMgr.customMode.memberList.FindBySeedNo(finalMatch.winSeedNo) : null;
        int myRoundNo    = champMgr.customMode.curRoundNo;
        int matchRoundNo = finalMatch != null ? finalMatch.roundNo : 0;
        UIUtil.SetActive(go_Empty, null == winner);
        UIUtil.SetActive(go_Winner, null != winner);
        if (null != ui_Winner) {
            // The slot is treated as one round past the final, so with no match 0 + 1 = 1 is
            // passed. The winner flag is always true, so a decided champion always gets the winner
            // colour.
            ui_Winner.Apply(myRoundNo, matchRoundNo + 1, winner, finalMatch != null ? finalMatch.isMatchEnd : false, true);
        }

        UIUtil.SetText(text_Playing, 950063, Championship.Utility.GetChampionshipRoundOfName(champMgr.customMode.roomInfo.roundOf));
        UIUtil.SetText(text_Result, 950065, champMgr.customMode.roomInfo.roomName);
        // With no match, both score labels show 0 instead of being cleared.
        UIUtil.SetText(text_TopScore, finalMatch != null ? finalMatch.topScore : 0);
        UIUtil.SetText(text_BotScore, finalMatch != null ? finalMatch.botScore : 0);
    }
    #endregion

}
