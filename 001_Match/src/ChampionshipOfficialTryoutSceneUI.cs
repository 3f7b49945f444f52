/*
 * Panel for the official preliminary. Apply reads the championship manager's officialMode and
 * current room, writes the room name, state, play count, record and preliminary points into
 * labels, then refreshes the ranking list if one is assigned. Each button handler calls the
 * matching Action field set by the owning scene. The null checks make a button do nothing while
 * its Action is unset.
 */
using System;
using UnityEngine;
using Lorrotix.UI;

public class ChampionshipOfficialTryoutSceneUI : UIBase
{
    /// <summary>
    /// The label and ranking references are assigned in the inspector.
    /// </summary>
    [SerializeField] UILabel text_ChampionshipTitle;
    [SerializeField] UILabel text_ChampionshipState;
    [SerializeField] UILabel text_PlayCount;
    [SerializeField] UILabel text_Record;
    [SerializeField] UILabel text_Point;

    [SerializeField] ChampionshipOfficialTryoutUserRankingUI userRankingUI;

    /**************************************************
	 * Mathod.
	 **************************************************/
    #region Mathod.

    public Action onOpenHelpPopup;
    public Action onOpenRewardConfirmPopup;
    public Action onOpenLineupChange;
    public Action onMatching;

    #endregion Mathod.

    /**************************************************
	 * Propertys
	 **************************************************/
    #region Property.

    public Championship.OfficialMode officialMode { get { return Singleton<ChampionshipManager>.Inst.officialMode; } }
    /// <summary>
    /// Each access reads the singleton again; nothing is cached, so values reflect the manager's
    /// state at call time.
    /// </summary>
    public Championship.RoomInfo roomInfo { get { return officialMode.roomInfo; } }
    /// <summary>
    /// preliminary is null whenever roomInfo is null.
    /// </summary>
    public Championship.Preliminary preliminary { get { return roomInfo == null ? null : roomInfo.preliminary; } }

    #endregion Property.

    /**************************************************
	 * Method.
	 **************************************************/
    #region Method.

    public void Apply()
    {
        // Apply expects roomInfo to be set, because it is dereferenced here without the null check
        // that preliminary has.
        UIUtil.SetText(text_ChampionshipTitle, roomInfo.roomName);
        UIUtil.SetText(text_ChampionshipState, officialMode.GetChampionshipStateString(roomInfo));
        UIUtil.SetText(text_PlayCount, officialMode.GetPlayCountString(roomInfo));
        UIUtil.SetText(text_Record, officialMode.GetRecordString(roomInfo));
        UIUtil.SetText(text_Point, officialMode.GetPreliminaryPointString(roomInfo));

        // The ranking panel is optional, so Apply still fills the labels when it is absent.
        if ( null != userRankingUI )
        {
            userRankingUI.Apply();
        }
    }

    #endregion Method.

    /**************************************************
	 * Event.
	 **************************************************/
    #region UI Event.

    public void OnOKSound()
    {
        // Plays only the UI OK sound and changes no state.
        AppSound.PlayUISound(UIEffectSound.Ok);
    }

    // 종류별 도움말.
    public void OnClickHelpButton()
    {
        if (null != onOpenHelpPopup)
            onOpenHelpPopup();
    }

    // 보상 확인 팝업.
    public void OnClickRewardConfirmButton()
    {
        if (null != onOpenRewardConfirmPopup)
            onOpenRewardConfirmPopup();
    }

    // 라인업 수정.
    public void OnClickLineupChange()
    {
        if (null != onOpenLineupChange)
            onOpenLineupChange();
    }

    // 게임 시작.
    public void OnClickMatching()
    {
        if (null != onMatching)
            onMatching();
    }

    #endregion UI Event.
}
