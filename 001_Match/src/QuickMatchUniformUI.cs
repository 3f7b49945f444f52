/*
 * Popup for choosing the player team's quick match uniform. The list is rebuilt from the team's
 * uniform table on Init and each time the popup is shown. Each entry gets a callback and a toggle
 * in the shared group. Selecting an entry stores its item effect value in uniformTID and updates
 * the preview. The choice reaches myTeam only through OnClickApply. Cancel and the shop button
 * just hide the popup.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Unit;

public class QuickMatchUniformUI : UIBase
{
    [SerializeField] PopupFrameUI     uiFrame;
    [SerializeField] UnitStringUI     stringUIs;
    [SerializeField] ToggleGroup      toggleGroup;
    [SerializeField] ScrollRect       scroll_Unifom;
    [SerializeField] UnitScrollRectUI uiScrollRect;
    [SerializeField] QuickMatchUniformDisplayUI displayUI;
    /// <summary>
    /// Pending uniform choice. It holds an item's itemEffectValue, not an item TID.
    /// </summary>
    public int uniformTID = 0;
    public System.Action onClickApply;

    QuickMatchManager quickMatchMgr {  get { return Singleton<QuickMatchManager>.Inst; } }

    public override void Init()
    {
        base.Init();

        if (uiFrame != null)
            uiFrame.Init();
        if (null != uiScrollRect)
            uiScrollRect.Init();

        SetUniformList();

        UnitStringUI.Set(stringUIs,0, 930529);
        UnitStringUI.Set(stringUIs, 1, 910216);
        UnitStringUI.Set(stringUIs, 2, 920070);
    }
    public override void Clear()
    {
        base.Clear();
    }
    /// <summary>
    /// A back press acts as cancel and reports that it was handled.
    /// </summary>
    public override bool Shuts()
    {
        OnClickCancel();
        return true;
    }
    public override void SetActive(bool value)
    {
        base.SetActive(value);

        if (value )
        {
            // Pooled entries are removed before the rebuild so the list does not grow with each
            // show.
            ClearPool();
            SetUniformList();
        }
    }
    void ClearPool()
    {
        if (null != uiScrollRect)
        {
            uiScrollRect.RemoveAll();
        }            
    }


    public void SetUniformList()
    {
        // Existing children are destroyed and the scroll returns to the start before entries are
        // added again.
        UIUtil.DestroyChildren(scroll_Unifom.content);
        scroll_Unifom.horizontalNormalizedPosition = 0;

        QuickMatchTeamUniformListData data = QuickMatchTeamUniformListTBL.GetData(quickMatchMgr.MyTeamTID);
        // Without a list for the team, the popup stays empty.
        if (data == null)
        {
            return;
        }

        for (int i = 0; i < data.uniformCount; ++i)
        {
            AddItem(data.teamTID, data.uniformItemTID[i]);
        }
    }

    void AddItem(int teamTID, int itemTID)
    {
        QuickMatchUniformItemUI ui = uiScrollRect.AddItem<QuickMatchUniformItemUI>();
        if (null != ui)
        {
            ui.onActionSelctUniform = OnActionSelectUniform;

            bool isEquip = false;

            ItemData itemData = ItemTBL.GetData(itemTID);
            if (itemData != null)
            {
                // An entry counts as equipped when the team's uniformTID equals the item's effect
                // value, the same value OnActionSelectUniform stores.
                if (quickMatchMgr.myTeam.uniformTID == itemData.itemEffectValue)
                {
                    isEquip = true;
                }
            }

            ui.Apply(teamTID, itemTID, toggleGroup, isEquip);
        }
    }
    
    public void OnActionSelectUniform(int teamTID, int itemTID)
    {
        // With no preview object, a selection does not change uniformTID either.
        if (null != displayUI)
        {
            ItemData data = ItemTBL.GetData(itemTID);
            if (data != null)
            {
                uniformTID = data.itemEffectValue;
                displayUI.Apply(teamTID, itemTID);
            }
        }
    }
    
    public void OnToggleUniform()
    {
        Toggle toggle = toggleGroup.ActiveToggles().FirstOrDefault();
        if (toggle == null)
            return;
    }

    public void OnClickApply()
    {
        AppSound.PlayUISound(UIEffectSound.Ok);

        // Commits the pending choice. Unless an entry was selected in this popup, this is still
        // the value from an earlier selection, or 0.
        quickMatchMgr.myTeam.uniformTID = uniformTID;
        if (onClickApply != null)
        {
            onClickApply();
        }
    }

    public void OnClickCancel()
    {
        AppSound.PlayUISound(UIEffectSound.Cancel);
        SetActive(false);
    }

    public void OnClickShop()
    {
        AppSound.PlayUISound(UIEffectSound.Ok);

        // The popup is hidden first, then the shop opens on the quick uniform tab. Kind and
        // category fall back to 0 when the intro data is missing.
        SetActive(false);
        ShopBox.SetInfo info = ShopBoxUI.GetSetInfo();
        if (info != null)
        {
            ShopIntroData data = ShopIntroTBL.GetData(ShopIntro.Quick_Uniform);
            int kind = (data == null) ? 0 : data.shopKind;
            int category = (data == null) ? 0 : data.shopCategory;
            info.Set(kind, category);
        }
        // Open is called even when GetSetInfo returned null.
        ShopBoxUI.Open(info);
    }
}
