/*
 * View for the official championship final screen. Apply fills the title and state labels from the
 * official mode's room info. Each button handler raises an Action that the scene controller
 * assigns, and it does nothing while its Action is unset.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

using Championship;
using Lorrotix.UI;
using Manage;
using Unit;

#region View - ChampionshipOfficialFinalSceneUI
public class ChampionshipOfficialFinalSceneUI : UIBase {
    //----------------------------------------------------------------------------------------------------------Variables

    [SerializeField]
    UILabel text_ChampionshipTitle;
    [SerializeField]
    UILabel text_ChampionshipState;

    [SerializeField]
    ChampionshipOfficialFinalScheduleUI scheduleUI;

    //----------------------------------------------------------------------------------------------------------Class
    #region Delegate Event | 
    public Action onOpenHelpPopup;
    public Action onOpenRewardInfoPopup;
    public Action onOpenLineupChangePopup;
    public Action onOpenGameListPopup;
    public Action onOpenSchdulePopup;
    public Action onReady;
    #endregion

    #region Get/Set | 
    /// <summary>
    /// Read through the shared ChampionshipManager each time, so it reflects the current official
    /// mode.
    /// </summary>
    public Championship.OfficialMode officialMode { get { return Singleton<ChampionshipManager>.Inst.officialMode; } }
    public RoomInfo roomInfo { get { return officialMode.roomInfo; } }
    #endregion

    //----------------------------------------------------------------------------------------------------------Internal
    #region  - Interface Methods | 
    public void Apply() {
        // With no room info yet, both labels keep their previous text.
        if (null == roomInfo) {
            return;
        }

        UIUtil.SetText(text_ChampionshipTitle, roomInfo.roomName);
        // The state text comes from the official mode, given the same room info.
        UIUtil.SetText(text_ChampionshipState, officialMode.GetChampionshipStateString(roomInfo));
    }
    #endregion
    #region  - Event Control | 

    public void OnClickHelpButton() {
        // The popup is opened by the scene that assigned this callback; the view itself opens
        // nothing.
        if (onOpenHelpPopup != null) {
            onOpenHelpPopup();
        }
    }
    public void OnClickRewardConfirmButton() {
        if (onOpenHelpPopup != null) {
            onOpenRewardInfoPopup();
        }
    }
    public void OnClickLineupChange() {
        if (onOpenLineupChangePopup != null) {
            onOpenLineupChangePopup();
        }
    }
    public void OnClickGameList() {
        if (onOpenGameListPopup != null) {
            onOpenGameListPopup();
        }
    }
    public void OnClickFullSchedule() {
        if (onOpenSchdulePopup != null) {
            onOpenSchdulePopup();
        }
    }
    public void OnClickReady() {
        if (onReady != null) {
            onReady();
        }
    }
    /// <summary>
    /// Plays the standard UI confirm sound and does not depend on any callback.
    /// </summary>
    public void OnOKSound() {
        AppSound.PlayUISound(UIEffectSound.Ok, true, 0f, 0f);
    }
    #endregion
}
#endregion
