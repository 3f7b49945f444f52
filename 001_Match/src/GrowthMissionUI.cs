/*
 * Shows growth missions grouped by season: a tab strip built from the season group table, and a
 * season panel that lists one season's missions with a progress slider and a description. Apply
 * builds the tabs, and building the first tab simulates a click on it, which runs OnClickSeasonTab
 * to record currSeason and fill the season panel. Refresh rebuilds the panel for currSeason.
 * Clicking a slot toggles its selection, which switches the slider and text between season totals
 * and that mission's own counts. A separate slot action is passed outward through
 * onClickSlotAction. Init must run before Apply because it creates the item lists and wires the
 * callbacks.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Lorrotix.UI;
using Unit;
using Mission;
using Manage;
using Utility = Manage.Utility;

public class GrowthMissionUI : MissionUI
{
    #region Property

    private Growth growthMgr { get { return Singleton<MissionManager>.Inst.growthMission; } }

    #endregion

    [SerializeField] private GrowthSeasonTabsUI     uiTabs; // 上部タブ

    [SerializeField] private GrowthSeasonUI         uiSeason; // 真ん中：ミッション・シーズン表示部（リスト・翼の数etc）

    /// <summary>
    /// Holds a season tID. It stays 0 until a tab click sets it, so Refresh called before any
    /// selection asks the panel for season tID 0.
    /// </summary>
    private int                         currSeason;

    public System.Action<GrowthBase>        onClickSlotAction; // ミッションボタン初見用コールバック

    #region Base Method

    public override void Init()
    {
        base.Init();

        if (uiTabs != null)
        {
            uiTabs.Init();
            // This wiring must exist before Apply, because the first tab's simulated click is
            // routed through this callback.
            uiTabs.onClickSeason = OnClickSeasonTab;
        }

        if (uiSeason != null)
        {
            uiSeason.Init();
            uiSeason.onClickSlotAction = OnClickSlotAction;
        }

        currSeason = 0;
    }

    public override void Clear()
    {
        base.Clear();
    }

    protected override void ApplyString()
    {
    }

    #endregion

    public override void Apply()
    {
        // This does not call SetMissions itself: the season panel is filled by the simulated click
        // on the first tab while the tabs are built.
        SetTabs();
    }

    public override void Refresh()
    {
        // Rebuilds the whole slot list for the stored season, which also drops any selected
        // mission.
        SetMissions(currSeason);
    }

    [System.Serializable]
    public class GrowthSeasonTabsUI
    {
        #region Variable

        private List<GrowthMissionSeasonTabUI>       lstItem;

        #endregion

        public UnitScrollRectUI         uiScrollRect;

        public UISprite     sprite_Next; // 次へ改変フラグ

        public GameObject   go_This;

        public System.Action<MissionGrowGroupData>  onClickSeason;

        #region Public Method

        public void Init()
        {
            if (null != uiScrollRect)
            {
                uiScrollRect.Init();
            }

            if (null == lstItem)
            {
                lstItem = new List<GrowthMissionSeasonTabUI>();
            }

            // Any previous tab references are dropped here, but the scroll rect's items are only
            // removed by ClearList.
            lstItem.Clear();
        }

        #endregion

        private void ClearList()
        {
            if (null != uiScrollRect)
            {
                uiScrollRect.RemoveAll();
            }

            lstItem.Clear();
        }

        // 基本情報からUI表示初期化
        public void Apply()
        {
            // Old tabs are removed first, so calling Apply again does not add duplicates.
            ClearList();

            List<MissionGrowGroupData> lstData = MissionGrowGroupTBL.GetList();
            // A null table list hides the whole strip. An empty list keeps the strip visible with
            // no tabs.
            SetList(lstData);
            // sprite_Next is shown only when there are more than six tabs, e.g. 7 tabs show it and
            // 6 hide it.
            SetNext();
        }

        // タブ選択時
        public void Adjust(MissionGrowGroupData data)
        {
            for (int i = 0; i < lstItem.Count; i++)
            {
                // Each tab gets the selected season and updates its own highlight state from it.
                lstItem[i].Adjust(data);
            }
        }

        // アクティブ切り替え
        public void SetActive(bool isActive)
        {
            UIUtil.SetActive(go_This, isActive);            
        }

        // リスト表示
        private void SetList(List<MissionGrowGroupData> lst)
        {
            if (null == lst)
            {
                SetActive(false);
                return;
            }

            SetActive(true);

            for (int i = 0; i < lst.Count; i++)
            {
                AddItem(i, lst[i]);
            }
        }

        // リストアイテム作成
        private void AddItem(int idx, MissionGrowGroupData data)
        {
            GrowthMissionSeasonTabUI uiItem = uiScrollRect.AddItem<GrowthMissionSeasonTabUI>();

            if (null != uiItem)
            {
                // The callback is set before the index-0 check below, so the simulated click
                // reaches onClickSeason.
                uiItem.onClickSeason = OnClickSeason;
                uiItem.Apply(data);
                lstItem.Add(uiItem);

                // Only the first row triggers a click, so the first season in table order becomes
                // the initial selection.
                if (0 == idx) // リストの先頭を押下したことに
                {
                    uiItem.OnClickSeason();
                }
            }
        }

        // 次へ改善フラグ
        private void SetNext()
        {
            // 枠からはみ出している場合は[次へ]フラグを見せるぬ
            UIUtil.SetActive(sprite_Next, (6 < lstItem.Count));
        }

        // シーズン切り替え押下時
        private void OnClickSeason(MissionGrowGroupData data)
        {            
            if (null != onClickSeason)
            {
                // Forwards to the owning GrowthMissionUI, which loads the season and then calls
                // Adjust on this strip.
                onClickSeason(data);
            }
        }
    }

    [System.Serializable]
    public class GrowthSeasonUI
    {
        #region Variable 

        /// <summary>
        /// The currently selected slot. Null means nothing is selected and the panel shows
        /// season-level figures.
        /// </summary>
        private GrowthBase                  selMission;

        private MissionGrowGroupData        seasonData; // シーズンの基本話

        private List<GrowthBase>            missions; // ミッション送りのコピー

        private List<GrowthMissionSlotUI>   lstItem;

        #endregion

        public UnitScrollRectUI         uiScrollRect;

        public GameObject   go_Mission; // 表示切り替えオブジェクトミッション
        public UILabel      label_MissionNo;    // ミッション紐づけ
        public UILabel      label_MissionDesc;  // ミッション紐づけ

        public GameObject   go_Season; // 表示切り替えオブジェクトシーズン
        public UILabel      label_SeasonDesc;

        public Slider       slider_Rate;        // 進捗を表示するスライダー
        public UILabel      label_Rate;

        private Growth                      growthMgr { get { return Singleton<MissionManager>.Inst.growthMission; } }

        public System.Action<GrowthBase>        onClickSlotAction; // ミッションボタン初見用コールバック

        #region Public Method

        public void Init()
        {
            if (null != uiScrollRect)
            {
                uiScrollRect.Init();
            }

            if (null == missions)
            {
                missions = new List<GrowthBase>();
            }

            missions.Clear();

            if (null == lstItem)
            {
                lstItem = new List<GrowthMissionSlotUI>();
            }

            lstItem.Clear();
        }

        #endregion

        private void ClearList()
        {
            if (null != uiScrollRect)
            {
                uiScrollRect.RemoveAll();
            }

            lstItem.Clear();
        }

        public void Apply(int seasonTID)
        {
            ClearList();

            seasonData = MissionGrowGroupTBL.GetDataByTID(seasonTID); // シーズンの基本話

            // If seasonData or the copy is null, Apply returns after clearing the list and leaves
            // the slider and texts as they were.
            missions = growthMgr.GetMissions_Copy(seasonTID); // ミッション送りのコピー

            if (seasonData == null || missions == null)
            {
                return;
            }

            SetList();

            // Passing null starts the panel in season mode, with no mission selected.
            SetSlider(null);

            SetDesc(null);
        }

        public void Adjust(GrowthBase data)
        {
            // Clicking the selected slot again deselects it, e.g. A then A gives null, while A
            // then B gives B.
            selMission = (this.selMission == data) ? null : data;

            AdjustItem(selMission);

            SetSlider(selMission);

            SetDesc(selMission);
        }

        private void SetList()
        {
            ClearList();
            int     lastPos = -1;
            bool    isLastMission = false;

            // 現在進行中のミッションへ直行したかったら、、
            for (int i = 0; i < missions.Count; i++)
            {
                // Flags the mission whose orderBy equals the list size, e.g. with 5 missions, the
                // one with orderBy 5.
                isLastMission = (missions[i].orderBy == missions.Count);
                AddItem(missions[i], isLastMission);

                // After the loop, lastPos is the index of the last mission in list order that is
                // Doing or Reward.
                if (missions[i].state == GrowthState.Doing ||
                    missions[i].state == GrowthState.Reward)
                {
                    lastPos = i;
                }
            }

            uiScrollRect.ResetPosition();


            // ミッションを作り終わったら各子供の座標を再設定してゆく
            if (lastPos == -1)
            {
                // With no mission in progress, lastPos equals the count, so the position below
                // becomes 1.
                lastPos = lstItem.Count;
            }
            // For example, 10 slots with lastPos 3 give 0.3. An empty list gives 0 and avoids
            // dividing by zero.
            float pos = (0 < lstItem.Count) ? ((float)lastPos / (float)lstItem.Count) : 0f;
            uiScrollRect.scrollRect.horizontalNormalizedPosition = pos;
        }



        private void AddItem(GrowthBase data, bool isLastMission)
        {
            GrowthMissionSlotUI uiItem = uiScrollRect.AddItem<GrowthMissionSlotUI>();

            if (null != uiItem)
            {
                // Two separate callbacks: onClickAction is passed outward, and onClickSlot drives
                // the selection toggle in Adjust.
                uiItem.onClickAction = OnClickSlotAction;
                uiItem.onClickSlot = Adjust;
                // Init runs before Apply on each new slot.
                uiItem.Init();
                uiItem.Apply(data, isLastMission);
                lstItem.Add(uiItem);
            }
        }

        private void AdjustItem(GrowthBase data)
        {
            for (int i = 0; i < lstItem.Count; i++)
            {
                lstItem[i].Adjust(data);
            }
        }

        private void SetSlider(GrowthBase data)
        {
            float rate = 0.0f;

            if (data == null)
            {
                // Season mode shows the value from GetDoingNo against the mission count, e.g. 3 of
                // 10 gives 0.3. A value of 0 or less, or an empty list, gives 0.
                int success = growthMgr.GetDoingNo(seasonData.tID);
                rate = (0 < success && 0 < missions.Count) ? ((float)success / (float)missions.Count) : 0f;
                UIUtil.SetText(label_Rate, Utility.GetStringFormat(990856, success, missions.Count));
            }
            else
            {
                // Mission mode uses that mission's own progress, e.g. count 4 of maxCount 8 gives
                // 0.5. A count or maximum of 0 or less gives 0.
                rate = (0 < data.count && 0 < data.maxCount) ? ((float)data.count / (float)data.maxCount) : 0f;
                UIUtil.SetText(label_Rate, Utility.GetStringFormat(990856, data.count, data.maxCount));
            }

            UIUtil.SetSlider(slider_Rate, rate);
        }

        private void SetDesc(GrowthBase data)
        {
            // Null shows the season block with its description. A mission shows the mission block
            // with its number and description instead.
            if (data == null)
            {
                UIUtil.SetActive(go_Season, true);
                UIUtil.SetActive(go_Mission, false);

                UIUtil.SetText(label_SeasonDesc, seasonData.descID);
            }
            else
            {
                UIUtil.SetActive(go_Season, false);
                UIUtil.SetActive(go_Mission, true);

                UIUtil.SetText(label_MissionNo, Utility.GetStringFormat(990858, data.orderBy));
                UIUtil.SetText(label_MissionDesc, data.mission.descID);
            }
        }


        private void OnClickSlotAction(GrowthBase data)
        {
            if (null != onClickSlotAction)
            {
                onClickSlotAction(data);
            }
        }
    }

    #region Growth Method

    // タブ生成
    private void SetTabs()
    {
        if (null != uiTabs)
        {
            uiTabs.Apply();
        }
    }

    // シーズンイベント生成
    private void SetMissions(int seasonTID)
    {
        if (null != uiSeason)
        {
            uiSeason.Apply(seasonTID);
        }
    }


    // タブで押したとき
    private void OnClickSeasonTab(MissionGrowGroupData data)
    {
        // Stored so that Refresh can rebuild this season later.
        this.currSeason = data.tID;
        SetMissions(data.tID);

        if (null != uiTabs)
        {
            // The tabs are updated after the panel is rebuilt, so their highlight follows the
            // clicked season.
            uiTabs.Adjust(data);
        }
    }

    #endregion

    private void OnClickSlotAction(GrowthBase data)
    {
        if (null != onClickSlotAction)
        {
            // Receives slot actions forwarded from the season panel and passes them to whoever set
            // onClickSlotAction.
            onClickSlotAction(data);
        }
    }
}
