/*
 * Popup that wraps the custom championship schedule view; static helpers look the instance up
 * through MainUI. Open rejects a null SetInfo, activates the popup and passes the SetInfo to
 * Apply. Apply stores it, sets the frame title and redraws the schedule. The stored SetInfo holds
 * the callbacks that the lineup, reward and rule buttons forward to. Closing only deactivates the
 * popup, so the instance and its SetInfo remain for later GetSetInfo or RefreshUI calls.
 */
using System;

using UnityEngine;

using Lorrotix.UI;
using Unit;

public class ChampionshipCustomScheduleBoxUI : UIBase
{
    // UnityEditor
    [SerializeField]
    private UnitStringUI                            unit_Strings    = null;
    [SerializeField]
    private PopupFrameUI                            ui_frame        = null;
    [SerializeField]
    private ChampionshipCustomScheduleUI            ui_Scehdule     = null;

    private SetInfo                                 setInfo         = null;

    #region Static Method
    /// <summary>
    /// Returns the stored callbacks of an existing popup, or a new empty SetInfo when there is no
    /// popup or no stored SetInfo. The new object is not stored; callbacks set on it take effect
    /// only once it is passed to Open.
    /// </summary>
    public static SetInfo GetSetInfo()
    {
        ChampionshipCustomScheduleBoxUI ui = MainUI.GetUI<ChampionshipCustomScheduleBoxUI>(UI.ChampionshipCustomScheduleBoxUI);
        return ((null != ui && null != ui.setInfo) ? ui.setInfo : new SetInfo());
    }

    public static ChampionshipCustomScheduleBoxUI Open(SetInfo setInfo)
    {
        if (setInfo == null)
        {
            return null;
        }

        // ActiveUI receives the UI key, the resource location and display parameters; Apply runs
        // only when an instance is returned.
        ChampionshipCustomScheduleBoxUI ui = MainUI.ActiveUI<ChampionshipCustomScheduleBoxUI>(UI.ChampionshipCustomScheduleBoxUI, new UIResc("EventMode", "Championship/Custom", "ChampionshipCustomScheduleBoxUI"), 920, true, false);
        if (null != ui)
        {
            ui.Apply(setInfo);
        }

        return ui;
    }

    public static void RefreshUI()
    {
        // Redraws the schedule of an existing popup and does nothing when none exists.
        ChampionshipCustomScheduleBoxUI ui = MainUI.GetUI<ChampionshipCustomScheduleBoxUI>(UI.ChampionshipCustomScheduleBoxUI);
        if (null != ui)
        {
            ui.Refresh();
        }
    }

    public static bool IsActive()
    {
        ChampionshipCustomScheduleBoxUI ui = MainUI.GetUI<ChampionshipCustomScheduleBoxUI>(UI.ChampionshipCustomScheduleBoxUI);
        // True only when an instance exists and reports itself active.
        return (null != ui && ui.isActive);
    }

    public static void Close()
    {
        ChampionshipCustomScheduleBoxUI ui = MainUI.GetUI<ChampionshipCustomScheduleBoxUI>(UI.ChampionshipCustomScheduleBoxUI);
        if (null != ui)
        {
            ui.ClosePopup();
        }
    }
    #endregion

    #region Properties
    private ChampionshipManager champMgr
    {
        get
        {
            return Singleton<ChampionshipManager>.Inst;
        }
    }
    #endregion

    #region Override UIBase
    public override void Init()
    {
        base.Init();

        InitString();

        if (null != ui_frame)
        {
            ui_frame.Init();
        }

        if (null != ui_Scehdule)
        {
            ui_Scehdule.Init();
        }
    }

    public override void Clear()
    {
        base.Clear();
    }

    /// <summary>
    /// Hides the popup and returns true.
    /// </summary>
    public override bool Shuts()
    {
        ClosePopup();
        return true;
    }
    #endregion

    public void Apply(SetInfo setInfo)
    {
        // Replaces any earlier SetInfo, so callbacks from a previous Open are dropped.
        this.setInfo    = setInfo;

        if (null != ui_frame)
        {
            ui_frame.Apply(950098);
        }

        Refresh();
    }

    public void Refresh()
    {
        // Applies the schedule data first, then calls SetStartPosition on the same view.
        if (null != ui_Scehdule)
        {
            ui_Scehdule.Apply();
            ui_Scehdule.SetStartPosition();
        }
    }

    private void InitString()
    {
        Unit.UnitStringUI.Set(unit_Strings, 0, 950035);
        Unit.UnitStringUI.Set(unit_Strings, 1, 950062);
        Unit.UnitStringUI.Set(unit_Strings, 2, 950037);
        Unit.UnitStringUI.Set(unit_Strings, 3, 950038);
        Unit.UnitStringUI.Set(unit_Strings, 4, 950081);
    }

    private void ClosePopup()
    {
        // Only deactivates the popup; the stored setInfo is kept.
        SetActive(false);
    }

    public void OnClickLineup()
    {
        // Each button forwards to its SetInfo callback and does nothing when the SetInfo or the
        // callback is null.
        if (setInfo != null)
        {
            if (setInfo.onLineupView != null)
            {
                setInfo.onLineupView();
            }
        }
    }

    public void OnClickRoom()
    {
        // The room button only closes the popup, the same as OnClickClose.
        ClosePopup();
    }

    public void OnClickReward()
    {
        if (setInfo != null)
        {
            if (setInfo.onRewardView != null)
            {
                setInfo.onRewardView();
            }
        }
    }

    public void OnClickInvite()
    {

    }

    public void OnClickRuleView()
    {
        if (setInfo != null)
        {
            if (setInfo.onRuleView != null)
            {
                setInfo.onRuleView();
            }
        }
    }

    public void OnClickClose()
    {
        ClosePopup();
    }

    public void OnOKSound()
    {
        AppSound.PlayUISound(UIEffectSound.Ok);
    }

    /// <summary>
    /// Reset clears all three callbacks, so the object can be reused without firing old handlers.
    /// </summary>
    public class SetInfo
    {
        public SetInfo() { }

        public Action               onLineupView    { get; set; }
        public Action               onRuleView      { get; set; }
        public Action               onRewardView    { get; set; }

        public void Reset()
        {
            onLineupView = null;
            onRuleView = null;
            onRewardView = null;
        }
    }
}
