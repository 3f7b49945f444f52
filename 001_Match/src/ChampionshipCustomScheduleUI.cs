/*
 * Lays out the whole custom championship bracket as up to four columns of round panels plus a
 * final panel, and scrolls it to the local player's position. Round numbers count backward from
 * the room's total round. The final panel and ui_Round_04 get the last round, and each earlier
 * column gets one round less. Columns are hidden when the total round count is too small for them.
 * Init must run before Apply, and SetStartPosition expects the layout to be built so that the
 * contents width is valid.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

using Lorrotix.UI;
using Manage.Emblem;
using Unit;

using DG.Tweening;

public class ChampionshipCustomScheduleUI : UIBase {
    [SerializeField]
    private UnitStringUI unit_Strings;
    [SerializeField]
    private RectTransform rt_ScrollRect;
    [SerializeField]
    private RectTransform rt_Contents;
    [SerializeField]
    private ChampionshipCustomScheduleRoundUI[] ui_Round_01;
    [SerializeField]
    private ChampionshipCustomScheduleRoundUI[] ui_Round_02;
    [SerializeField]
    private ChampionshipCustomScheduleRoundUI[] ui_Round_03;
    [SerializeField]
    private ChampionshipCustomScheduleRoundUI[] ui_Round_04;
    [SerializeField]
    private ChampionshipCustomScheduleFinalUI ui_Round_Final;

    private ChampionshipManager champMgr { get { return Singleton<ChampionshipManager>.Inst; } }

    #region 외부 호출
    /// <summary>
    /// Every round panel and the final panel are initialised once here. Apply relies on their
    /// string setup.
    /// </summary>
    public override void Init() {
        base.Init();

        InitString();

        InitItem(ref ui_Round_01);
        InitItem(ref ui_Round_02);
        InitItem(ref ui_Round_03);
        InitItem(ref ui_Round_04);
        if (null != ui_Round_Final) {
            ui_Round_Final.Init();
        }
    }

    public void Apply() {
        // The total round count is used as the number of the last round. For example, with 3
        // rounds, ui_Round_01 is hidden and ui_Round_02, 03 and 04 show rounds 1, 2 and 3.
        int nCurrentRound   = champMgr.customMode.roomInfo.totalRound;

        if (null != ui_Round_Final) {
            ui_Round_Final.Apply(champMgr.customMode.schedule.Find(nCurrentRound));
        }

        // Visibility is set before filling. ApplyItems and ApplyItemsEx switch on every panel they
        // fill with a found round.
        SetActiveItem((4 <= nCurrentRound), ref ui_Round_01);
        SetActiveItem((3 <= nCurrentRound), ref ui_Round_02);
        SetActiveItem((2 <= nCurrentRound), ref ui_Round_03);
        SetActiveItem((1 <= nCurrentRound), ref ui_Round_04);

        // Every ui_Round_04 panel shows the first match of the last round, whatever its position
        // in the array.
        ApplyItemsEx(champMgr.customMode.schedule.Find(nCurrentRound));
        ApplyItems(champMgr.customMode.schedule.Find(nCurrentRound - 1), ref ui_Round_03);
        ApplyItems(champMgr.customMode.schedule.Find(nCurrentRound - 2), ref ui_Round_02);
        ApplyItems(champMgr.customMode.schedule.Find(nCurrentRound - 3), ref ui_Round_01);

        LayoutRebuilder.ForceRebuildLayoutImmediate(rt_Contents);
    }
    #endregion


    #region 문자열 처리
    void InitString() {
        UnitStringUI.Set(unit_Strings, 0, 950077);

        UnitStringUI.Set(unit_Strings, 1, 950077);
    }
    #endregion



    #region 카테고리 아이템 처리
    void ApplyItems(Championship.Round round, ref ChampionshipCustomScheduleRoundUI[] items) {
        if (null == round) {
            for (int i = 0; i < items.Length; ++i) {
                items[i].ApplyEmpty();
            }
            return;
        }

        // 소팅해준다.
        round.SortByMatchNo();

        // The division is an integer division. For example, 8 matches over 2 panels gives 4 each,
        // so panel 0 shows matches 0 to 3 and panel 1 shows matches 4 to 7.
        int nCount = Mathf.CeilToInt((float)(round.Count / items.Length));    // 16강은 8개씩, 4강은 2개씩 등등 

        for (int i = 0; i < items.Length; ++i) {
            int nStartIndex = i * nCount;

            UIUtil.SetActive(items[i], true);
            items[i].Apply(round, nStartIndex, nCount);
        }
    }

    void ApplyItemsEx(Championship.Round round) {
        if (null == round) {
            for (int i = 0; i < ui_Round_04.Length; ++i) {
                ui_Round_04[i].ApplyEmpty();
            }
            return;
        }

        // 소팅해준다.
        round.SortByMatchNo();

        for (int i = 0; i < ui_Round_04.Length; ++i) {
            UIUtil.SetActive(ui_Round_04[i], true);
            ui_Round_04[i].Apply(round, 0, 1);
        }
    }



    void InitItem(ref ChampionshipCustomScheduleRoundUI[] items) {
        foreach (var item in items) {
            item.Init();
        }
    }

    void SetActiveItem(bool bActive, ref ChampionshipCustomScheduleRoundUI[] items) {
        foreach (var item in items) {
            UIUtil.SetActive(item, bActive);
        }
    }

    // 강제로 선수백네 위치 조정
    public void SetStartPosition() {
        // Starts from the origin, so each of the early returns leaves the contents unscrolled.
        ResetPosition();

        // Looks up the local player's match in round 1. If there is none, no side is chosen.
        Championship.RoundMatch userMatch = champMgr.customMode.schedule.FindUserMatch(champMgr.customMode.userInfo.seedNo, 1);

        if (null == userMatch) {
            return;
        }


        Championship.Round round = champMgr.customMode.schedule.Find(1);
        if (null == round) {
            return;
        }

        int nCurrentRoundNo = champMgr.customMode.curRoundNo;
        int nTotalRoundNo   = champMgr.customMode.roomInfo.totalRound;

        // Once the current round is the last one, the view centres on the final instead of a side.
        if (nCurrentRoundNo == nTotalRoundNo) {
            CenterPosition();
            return;
        }


        float fXPos = 0f;
        // Matches numbered up to half the round count sit on the left. For example, with 8
        // matches, matchNo 4 stays at x 0, while matchNo 5 shifts the contents left by their full
        // width.
        int nMiddle = round.Count / 2;
        bool bLeft = userMatch.matchNo <= nMiddle ? true : false;
        
        fXPos = bLeft ? 0 : rt_Contents.rect.width;

        rt_Contents.anchoredPosition = new Vector2(-fXPos, 0f);
    }

    // 초기 위치로
    public void ResetPosition() {
        rt_Contents.anchoredPosition = Vector2.zero;
    }

    // 중앙으로 포지션 조정
    public void CenterPosition() {
        ResetPosition();

        float fXPos;

        var size = rt_Contents.rect;

        // For example, contents 2000 wide in an 800-wide viewport gives 1000 - 400 = 600, so the x
        // position becomes -600.
        fXPos  = size.width * 0.5f;
        fXPos -= rt_ScrollRect.rect.width * 0.5f;

        rt_Contents.anchoredPosition = new Vector2(-fXPos, 0f);
    }
    #endregion


    #region 로컬 함수
    bool IsVaildItem(ref ChampionshipCustomScheduleRoundUI[] item, int index) {
        // True only for a non-null array whose length is greater than index.
        return (null == item || index >= item.Length) ? false : true;
    }
    #endregion
}
