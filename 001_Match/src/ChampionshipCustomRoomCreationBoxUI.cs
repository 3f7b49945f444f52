/*
 * Runs the popup for creating a custom championship room: title and password fields plus a column
 * of scroll pickers for player type, innings, entry count and cost. Open or Caching hands over a
 * SetInfo whose roomSetInfo is the shared state: each picker starts at the TID stored there and
 * writes its new choice back through an onChanged handler. Caching prepares the box the same way
 * but leaves it hidden. OnClickOpenChampionship checks the title length, the password length and
 * the user's money in that order, showing a message box at the first failure. When every check
 * passes it asks for confirmation and passes roomSetInfo to onOpenChampionship only if Ok is
 * chosen.
 */
using System;
using System.Linq;
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;

using Manage;
using Manage.Localize;
using Unit;
using Random = UnityEngine.Random;

public class ChampionshipCustomRoomCreationBoxUI : UIBase {
    [SerializeField] InputField inputField_Title;
    [SerializeField] InputField inputField_Password;
    [SerializeField] GameObject group_CostOfButton;
    [SerializeField] GameObject scrollParent;
    [SerializeField] Image image_CostIcon;
    [SerializeField] Text text_Cost;
    /// <summary>
    /// Sets how many pickers are built and their order; StartTime and Interval have no case in
    /// GetScrollSetInfo, so a slot of either kind is created but never filled.
    /// </summary>
    [SerializeField] ScrollKind[] scrollOrder;
    [SerializeField] PopupFrameUI popupFrameUI;
    [SerializeField] UnitStringUI unitStringUI;
    [SerializeField] UnitFluidScrollUI fluidScrollUIPrefab;

    /// <summary>
    /// Created lazily and reused, so later Apply calls rebuild only each picker's data, not the
    /// picker objects themselves.
    /// </summary>
    UnitFluidScrollUI[] scrollUIs;
    Championship.CustomRoomCreation.SetInfo setInfo;

    public static Championship.CustomRoomCreation.SetInfo GetSetInfo() {
        var ui = MainUI.GetUI<ChampionshipCustomRoomCreationBoxUI>(UI.ChampionshipCustomRoomCreationBoxUI);
        if (null != ui) {
            var ret = ui.setInfo;
            return ret ?? new Championship.CustomRoomCreation.SetInfo();
        }

        return new Championship.CustomRoomCreation.SetInfo();
    }

    public static ChampionshipCustomRoomCreationBoxUI Open(Championship.CustomRoomCreation.SetInfo setInfo) {
        if (null == setInfo) { return null; }

        var ui = MainUI.ActiveUI< ChampionshipCustomRoomCreationBoxUI >(UI.ChampionshipCustomRoomCreationBoxUI, new UIResc(2002), 920, false, false );
        if (null != ui) {
            ui.Apply(setInfo);
            ui.SetActive(true);
        }
        return ui;
    }

    /// <summary>
    /// Same as Open without SetActive, so the box is loaded and filled ahead of time without being
    /// shown.
    /// </summary>
    public static ChampionshipCustomRoomCreationBoxUI Caching(Championship.CustomRoomCreation.SetInfo setInfo) {
        if (null == setInfo) { return null; }

        var ui = MainUI.ActiveUI<ChampionshipCustomRoomCreationBoxUI>(UI.ChampionshipCustomRoomCreationBoxUI, new UIResc(2002), 920, false, false);
        if (null != ui) {
            ui.Apply(setInfo);
        }
        return ui;
    }

    public static void Close() {
        var ui = MainUI.GetUI<ChampionshipCustomRoomCreationBoxUI>(UI.ChampionshipCustomRoomCreationBoxUI);
        if (null != ui) {
            ui.ClosePopup();
        }
    }

    enum ScrollKind {
        PlayerType,
        Inning,
        Entry,
        Cost,
        StartTime,
        Interval
    }

    /// <summary>
    /// Builds a fresh list on every read, sorted by align; the reassignment changes only the local
    /// variable, so the table's own list keeps its order.
    /// </summary>
    Unit.UnitFluidScrollUI.SetInfo playerTypeSetInfo {
        get {
            var ret = new Unit.UnitFluidScrollUI.SetInfo();

            ret.lstDetailItem = new List<Unit.UnitFluidScrollUI.DetailItem>();
            ret.headTitle = Manage.Utility.GetStringFormat(950505);

            var list = Singleton<ChampionshipPlayerTypeOptionTBL>.Inst.lst;
            var items = list.OrderBy((item) => item.align);
            list = items.ToList();

            foreach (var item in list) {
                var detailItem = new Unit.UnitFluidScrollUI.DetailItem(
                    Manage.Utility.GetString( item.playerTypeStringID ), item.TID, UnitFluidScrollItemUI.ItemType.Default);
                // Rows whose playerType is 2 are still listed but marked disabled.
                detailItem.isDisable = item.playerType == 2;
                ret.lstDetailItem.Add(detailItem);
            }

            return ret;
        }
    }

    /// <summary>
    /// Same pattern as the player-type list: inning options sorted by align, labelled from their
    /// inningStringID.
    /// </summary>
    Unit.UnitFluidScrollUI.SetInfo matchInningSetInfo {
        get {
            var ret = new Unit.UnitFluidScrollUI.SetInfo();

            ret.lstDetailItem = new List<Unit.UnitFluidScrollUI.DetailItem>();
            ret.headTitle = Manage.Utility.GetStringFormat(950506);

            var list = ChampionshipInningOptionTBL.GetInningList();
            var items = list.OrderBy((item) => item.align);
            list = items.ToList();

            foreach (var item in list) {
                var detailItem = new Unit.UnitFluidScrollUI.DetailItem(
                    Manage.Utility.GetStringFormat(item.inningStringID), item.TID, UnitFluidScrollItemUI.ItemType.Default);
                ret.lstDetailItem.Add(detailItem);
            }

            return ret;
        }
    }

    Unit.UnitFluidScrollUI.SetInfo entrySetInfo {
        get {
            var ret = new Unit.UnitFluidScrollUI.SetInfo();
            ret.headTitle = Manage.Utility.GetStringFormat(950507);
            ret.lstDetailItem = new List<Unit.UnitFluidScrollUI.DetailItem>();

            var list = Singleton<ChampionshipEntryOptionTBL>.Inst.lst;
            var items = list.OrderBy((item) => item.align);
            list = items.ToList();

            foreach (var item in list) {
                // Null rows are skipped, so the picker can hold fewer entries than the table.
                if (null != item) {
                    ret.lstDetailItem.Add(new Unit.UnitFluidScrollUI.DetailItem(Manage.Utility.GetStringFormat(950533, item.entryMax),
                        item.TID, UnitFluidScrollItemUI.ItemType.Default));
                }
            }

            return ret;
        }
    }

    Unit.UnitFluidScrollUI.SetInfo costSetInfo {
        get {
            var ret = new Unit.UnitFluidScrollUI.SetInfo();
            // The list as a whole uses the Cost item type, but each row below chooses its own type
            // from its price.
            ret.itemType = UnitFluidScrollItemUI.ItemType.Cost;
            ret.headTitle = Manage.Utility.GetStringFormat(950508);
            ret.lstDetailItem = new List<Unit.UnitFluidScrollUI.DetailItem>();

            var list = Singleton<ChampionshipCostOptionTBL>.Inst.lst;
            var items = list.OrderBy((item) => item.align);
            list = items.ToList();

            foreach (var item in list) {
                if (null != item) {
                    // A free row (guestCost 0) becomes a plain Default item with no money type; a
                    // priced one, e.g. 500, becomes a Cost item carrying its guestCostType so it
                    // can show a currency.
                    if (0 == item.guestCost) {
                        ret.lstDetailItem.Add(new Unit.UnitFluidScrollUI.DetailItem(Manage.Utility.GetString(950114, item.guestCost),
                            item.TID, UnitFluidScrollItemUI.ItemType.Default));
                    } else {
                        ret.lstDetailItem.Add(new Unit.UnitFluidScrollUI.DetailItem(Manage.Utility.GetStringFormat(900717, item.guestCost),
                            item.TID, UnitFluidScrollItemUI.ItemType.Cost, (MoneyType)item.guestCostType));
                    }
                }
            }

            return ret;
        }
    }

    public override void Init() {
        base.Init();

        if (null != popupFrameUI) { popupFrameUI.Init(); }
        if (null != unitStringUI) { unitStringUI.Init(); }

        popupFrameUI.SetTitle(950019);
    }

    public override void Clear() {
        base.Clear();
    }

    public override bool Shuts() {
        ClosePopup();
        return true;
    }

    /// <summary>
    /// setInfo is stored even when null, but nothing is reset in that case, so the fields keep
    /// their earlier content.
    /// </summary>
    public void Apply(Championship.CustomRoomCreation.SetInfo setInfo) {
        this.setInfo = setInfo;
        if (null == setInfo) { return; }

        UIUtil.SetText(inputField_Password, string.Empty);
        UIUtil.SetText(inputField_Title, string.Empty);

        // Pickers are filled before Reset runs on them, so each one is reset with its new data and
        // default TID already applied.
        InitializeScrolls();
        ApplyString();

        foreach (var scroll in scrollUIs) {
            if (null != scroll) { scroll.Reset(); }
        }
    }

    void ApplyString() {
        var min = ChampionshipDefineTBL.GetData(ChampionshipDefineData.RoomNameCountMin);
        var max = ChampionshipDefineTBL.GetData(ChampionshipDefineData.RoomNameCountMax);
        var pinLimit = ChampionshipDefineTBL.GetData(ChampionshipDefineData.RoomPinLimit);

        UnitStringUI.Set(unitStringUI, 0, 950502);
        // Halves use integer division: a min of 4 and max of 20 give 2, 10, 4, 20; an odd min such
        // as 5 gives 2.
        UnitStringUI.Set(unitStringUI, 1, 950503, min / 2, max / 2, min, max);
        UnitStringUI.Set(unitStringUI, 2, 950509);
        UnitStringUI.Set(unitStringUI, 3, 950504, pinLimit );//고정 길이.
        UnitStringUI.Set(unitStringUI, 4, 950512);
    }

    void InitializeScrolls() {
        if (null == scrollUIs) {
            scrollUIs = new UnitFluidScrollUI[scrollOrder.Length];
        }

        for (var i = 0; i < scrollOrder.Length; ++i) {
            var scrollKind = scrollOrder[i];

            // Missing pickers are made from fluidScrollUIPrefab under scrollParent; a slot that
            // failed to create is skipped.
            if (null == scrollUIs[i]) { scrollUIs[i] = UIBase.MakeUI<UnitFluidScrollUI>(scrollParent, new UIResc("Common", string.Empty, "FluidScrollUI", fluidScrollUIPrefab), true, false); }
            if (null != scrollUIs[i]) {
                // Only the PlayerType picker is created with isScrollBlock set; every other kind
                // is passed false.
                var setInfo = this.GetScrollSetInfo(scrollKind, scrollKind == ScrollKind.PlayerType);
                scrollUIs[i].Apply(setInfo);
            }            
        }
    }

    /// <summary>
    /// Returns null for any kind without a case, and the caller then skips Apply for that picker.
    /// </summary>
    UnitFluidScrollUI.SetInfo GetScrollSetInfo(ScrollKind scrollKind, bool isScrollBlock) {
        UnitFluidScrollUI.SetInfo setInfo = null;
        switch (scrollKind) {
            case ScrollKind.PlayerType:
                {
                    setInfo = playerTypeSetInfo;
                    // The stored TID is used as the default index, so reopening the box starts
                    // each picker at the last chosen or caller-supplied option.
                    setInfo.defaultIndex = this.setInfo.roomSetInfo.playerTypeTID;
                    setInfo.onChanged = OnChangedPlayerType;
                }
                break;
            case ScrollKind.Inning:
                {
                    setInfo = this.matchInningSetInfo;
                    setInfo.defaultIndex = this.setInfo.roomSetInfo.inningOptionTID;
                    setInfo.onChanged = OnChangedInningType;
                }
                break;
            case ScrollKind.Entry:
                {
                    setInfo = this.entrySetInfo;
                    setInfo.defaultIndex = this.setInfo.roomSetInfo.entryOptionTID;
                    setInfo.onChanged = OnChangedEntryType;
                }
                break;
            case ScrollKind.Cost:
                {
                    setInfo = this.costSetInfo;
                    setInfo.defaultIndex = this.setInfo.roomSetInfo.costOptionTID;
                    setInfo.onChanged = OnChangedCost;
                }
                break;
        }

        if (null != setInfo) {
            setInfo.isScrollBlock = isScrollBlock;
        }

        return setInfo;
    }

    /// <summary>
    /// The changed handlers ignore a null item and otherwise copy the item's value as the TID into
    /// roomSetInfo, which OnClickOpenChampionship reads later.
    /// </summary>
    void OnChangedPlayerType(UnitFluidScrollItemUI scrollItem) {
        if (null == scrollItem) { return; }

        setInfo.roomSetInfo.playerTypeTID = scrollItem.value;
    }

    void OnChangedInningType(UnitFluidScrollItemUI scrollItem) {
        if (null == scrollItem) { return; }

        setInfo.roomSetInfo.inningOptionTID = scrollItem.value;
    }

    void OnChangedEntryType(UnitFluidScrollItemUI scrollItem)
    {
        if (null == scrollItem) { return; }

        setInfo.roomSetInfo.entryOptionTID = scrollItem.value;
    }

    void OnChangedCost(UnitFluidScrollItemUI scrollItem) {
        if (null == scrollItem) { return; }

        setInfo.roomSetInfo.costOptionTID = scrollItem.value;

        // If the new TID has no cost row, the TID is still stored but the cost display keeps its
        // old values.
        var data = ChampionshipCostOptionTBL.GetData(setInfo.roomSetInfo.costOptionTID);
        if (null == data) { return; }

        // The n0 format adds group separators with no decimals, e.g. 12000 shows as "12,000" in
        // English cultures.
        UIUtil.SetText(text_Cost, string.Format("{0:n0}", data.guestCost));
        // The cost group on the button is hidden for free rooms.
        UIUtil.SetActive(this.group_CostOfButton, data.guestCost != 0);
        Manage.Utility.SetMoneyIcon(image_CostIcon, scrollItem.moneyType, true);
    }

    public void ClosePopup() {
        Clear();
        if (null != setInfo.onClose) { setInfo.onClose(); }
        this.SetActive(false);
    }

    public void OnClickClose() {
        ClosePopup();
    }

    public void OnClickOpenChampionship() {
        var pinLimit = ChampionshipDefineTBL.GetData(ChampionshipDefineData.RoomPinLimit);
        // Lengths come from Manage.Utility.GetTextLength, not string.Length, for both the title
        // bounds and the PIN check.
        var passwordTextLength = Manage.Utility.GetTextLength(this.inputField_Password.text);
        var titleTextLength = Manage.Utility.GetTextLength(this.inputField_Title.text);

        var isSecret = (Manage.Utility.GetTextLength(this.inputField_Password.text) > 0);

        // The four rows are looked up from the current TIDs; entryData, costData, inningData and
        // playerTypeData are used without null checks, so each TID must have a matching table row.
        var inningData =
            ChampionshipInningOptionTBL.GetData(setInfo.roomSetInfo.inningOptionTID);
        var entryData =
            ChampionshipEntryOptionTBL.GetData(setInfo.roomSetInfo.entryOptionTID);
        var costData =
            ChampionshipCostOptionTBL.GetData(setInfo.roomSetInfo.costOptionTID);
        var playerTypeData =
            ChampionshipPlayerTypeOptionTBL.GetData(setInfo.roomSetInfo.playerTypeTID);


        var entryMin = entryData.entryMin;
        var entryMax = entryData.entryMax;

        var min = ChampionshipDefineTBL.GetData(ChampionshipDefineData.RoomNameCountMin);
        var max = ChampionshipDefineTBL.GetData(ChampionshipDefineData.RoomNameCountMax);

        var entryMaxString = Manage.Utility.GetStringFormat(950533, entryMax);

        if (0 == titleTextLength)
        {
            MessageBoxUI.Open(MsgType.Ok,950534);
        }
        else if (titleTextLength > max || titleTextLength < min)
        {
            MessageBoxUI.Open(MsgType.Ok,
                Manage.Utility.GetStringFormat(950516, min / 2, max / 2, min, max));
        } 
        else
        {
            // The title is saved before the password is checked, so it stays in roomSetInfo even
            // if the password is then rejected.
            setInfo.roomSetInfo.roomName = inputField_Title.text;

            // With a pinLimit of 4, an empty password passes and is stored as 0, "1234" is stored
            // as 1234, and "123" is rejected.
            if (0 != passwordTextLength && pinLimit != passwordTextLength) {
                MessageBoxUI.Open(MsgType.Ok, Manage.Utility.GetStringFormat(950542, pinLimit));
            } else {
                setInfo.roomSetInfo.password = passwordTextLength > 0 ? int.Parse(inputField_Password.text) : 0;
                // The balance in the room's cost currency must be at least guestCost; a free room
                // always passes.
                if (Singleton<UserInfo>.Inst.GetMoney((MoneyType)costData.guestCostType) < costData.guestCost) {
                    MessageBoxUI.Open(MsgType.Ok, Manage.Utility.GetStringFormat(930919,
                        Manage.Utility.GetMoneyString((MoneyType)costData.guestCostType)));
                } else {
                    var createMessage = string.Empty;
                    // The secret version of the confirmation text also shows the typed password;
                    // both versions list title, innings, entry limit, cost and player type.
                    if (isSecret) {
                        createMessage = Manage.Utility.GetStringFormat(950549,
                                inputField_Title.text,
                                -1,
                                Manage.Utility.GetString(inningData.inningStringID),
                                entryMaxString,
                                Manage.Utility.GetMonyValue( (MoneyType)costData.guestCostType, costData.guestCost, true),
                                0, 
                                0,
                                inputField_Password.text,
                                Manage.Utility.GetString(playerTypeData.playerTypeStringID));
                    } else {
                        createMessage = Manage.Utility.GetStringFormat(950548,
                                inputField_Title.text,
                                -1,
                                Manage.Utility.GetString(inningData.inningStringID),
                                entryMaxString,
                                Manage.Utility.GetMonyValue((MoneyType)costData.guestCostType, costData.guestCost, true),
                                0, 
                                0,
                                Manage.Utility.GetString(playerTypeData.playerTypeStringID));
                    }

                    // Confirmation is asynchronous: onOpenChampionship runs only when the user
                    // picks Ok, and it gets roomSetInfo as it is at that moment.
                    MessageBoxUI.Open(MsgType.OkCancel, id => {
                        if (MsgID.Ok == id && null != setInfo.onOpenChampionship) {
                            setInfo.onOpenChampionship(setInfo.roomSetInfo);
                        }
                    }, createMessage);
                }
            }            
        }
    }

    /// <summary>
    /// Unlike the password box, nothing depends on this field's content, so only the leading dot or
    /// minus is stripped.
    /// </summary>
    public void OnPasswordChanged() {
        if (null != inputField_Password && inputField_Password.text.Length > 0) {
            if ('.' == inputField_Password.text[0] || '-' == inputField_Password.text[0]) {
                inputField_Password.text = inputField_Password.text.Remove(0, 1);
            }
        }
    }
}
