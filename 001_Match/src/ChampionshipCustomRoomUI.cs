/*
 * Fills the championship custom-room panel from the room info held by the championship manager's
 * custom mode. Apply returns early when that room info is null. Otherwise it fills the header
 * labels, switches between the wait and tournament groups, sets the member sliders, and writes the
 * timers last. RefreshTimer is public, so the countdown text can be redrawn on its own between
 * full Apply calls. It reads the room info without a null check, so a room must already be set
 * when it is called.
 */
using System;

using UnityEngine;
using UnityEngine.UI;

using Lorrotix.UI;
using Manage;
using Unit;
using Championship;

public class ChampionshipCustomRoomUI : UIBase
{
    // UnityEditor
    [SerializeField]
    private UnitStringUI    unit_Strings    = null;

    [Header("Room Base")]

    [SerializeField]
    private UILabel     text_RoomNo         = null;
    [SerializeField]
    private UILabel     text_RoomName       = null;
    [SerializeField]
    private UILabel     text_UseDeck        = null;
    [SerializeField]
    private UILabel     text_Inning         = null;
    [SerializeField]
    private UILabel     text_Round          = null;
    [SerializeField]
    private GameObject  go_SecretGroup      = null;
    [SerializeField]
    private UILabel     text_Password       = null;

    [Header("Wait State Group")]

    [SerializeField]
    private GameObject  go_WaitState        = null;
    [SerializeField]
    private UILabel     text_State          = null;
    [SerializeField]
    private UILabel     text_StartTimer     = null;
    [SerializeField]
    private UIButton    button_Invite       = null;

    [Header("Tournament Group")]

    [SerializeField]
    private GameObject  go_Tournament       = null;
    [SerializeField]
    private UILabel     text_RoundOf        = null;
    [SerializeField]
    private UILabel     text_RemainTimer    = null;

    [SerializeField]
    private UILabel     text_RewardTitle    = null;
    [SerializeField]
    private GameObject  go_EmptyReward      = null;
    [SerializeField]
    private GameObject  go_RewardGroup      = null;
    [SerializeField]
    private UILabel     text_AccReward      = null;
    [SerializeField]
    private ToolTipUI   tooltip_Reawrd      = null;

    [Header("Reward Group")]

    [SerializeField]
    private UnityEngine.UI.Slider   slider_Cur  = null;
    [SerializeField]
    private UnityEngine.UI.Slider   slider_Min  = null;
    [SerializeField]
    private UnityEngine.UI.Slider   slider_Max  = null;

    /// <summary>
    /// Looked up through the singleton on every access; this component keeps no reference to the
    /// manager.
    /// </summary>
    private ChampionshipManager champMgr
    {
        get { return Singleton<ChampionshipManager>.Inst; }
    }

    /// <summary>
    /// Read again on every access, so each Apply step sees whatever room object the custom mode
    /// holds at that moment.
    /// </summary>
    private Championship.RoomInfo roomInfo
    {
        get { return champMgr.customMode.roomInfo; }
    }

    #region Override UIBase
    /// <summary>
    /// Beyond the base setup, only the fixed labels are filled here; text that depends on the room
    /// waits for Apply.
    /// </summary>
    public override void Init()
    {
        base.Init();

        InitString();
    }
    #endregion

    public void Apply()
    {
        // With a null room every label keeps its text from the previous Apply; nothing is cleared.
        if (roomInfo == null)
        {
            return;
        }

        ApplyRoomBase();
        ApplyGroup();
        ApplyReward();

        RefreshTimer();
    }

    /// <summary>
    /// Fills slots 0 to 6 of unit_Strings with fixed string-table IDs, independent of any room
    /// data.
    /// </summary>
    private void InitString()
    {
        UnitStringUI.Set(unit_Strings, 0, 950133);
        UnitStringUI.Set(unit_Strings, 1, 950038);
        UnitStringUI.Set(unit_Strings, 2, 950025);
        UnitStringUI.Set(unit_Strings, 3, 950026);
        UnitStringUI.Set(unit_Strings, 4, 950027);
        UnitStringUI.Set(unit_Strings, 5, 950028);
        UnitStringUI.Set(unit_Strings, 6, 950145);
    }

    private void ApplyRoomBase()
    {
        UIUtil.SetText((Text)text_RoomNo, 950018, roomInfo.roomID);

        // Shows the name plus the occupancy, e.g. a room named Alpha with 5 of 8 members reads
        // "Alpha ( 5/8 )".
        UIUtil.SetText((Text)text_RoomName, string.Format("{0} ( {1}/{2} )", roomInfo.roomName, roomInfo.memberCount, roomInfo.maxMemberCount));

        // The deck label always uses the option row with key 1, not a value taken from the room.
        ChampionshipPlayerTypeOptionData    curPlayerData   = ChampionshipPlayerTypeOptionTBL.GetData(1);
        UIUtil.SetText((Text)text_UseDeck, curPlayerData.playerTypeStringID);


        UIUtil.SetText((Text)text_Inning, roomInfo.inningData.inningStringID);
        // The round label comes from GetRoundof for round 1 and the room's total round count.
        UIUtil.SetText((Text)text_Round, 950054, Championship.Utility.GetRoundof(1, roomInfo.totalRound));

        UIUtil.SetActive(go_SecretGroup, roomInfo.isSecret);
        // Format "0000" pads to at least four digits, e.g. 42 becomes "0042"; the text is written
        // even while the secret group is hidden.
        UIUtil.SetText((Text)text_Password, roomInfo.password.ToString("0000"));
    }

    private void ApplyGroup()
    {
        // Every state other than Wait shows the tournament group, in this method and in
        // RefreshTimer.
        bool    bWaitState  = (roomInfo.champState == Championship.ChampState.Wait);

        UIUtil.SetActive(go_WaitState, bWaitState);
        UIUtil.SetActive(go_Tournament, !bWaitState);

        if (bWaitState == false)
        {
            UIUtil.SetText((Text)text_RoundOf, Championship.Utility.GetChampionshipRoundOfName(roomInfo.roundOf));

            // The accumulated reward is member count times entry fee, e.g. 6 members at 500 gives
            // 3000. A product of zero or less shows the empty-reward group instead of the amount.
            long    reward  = (roomInfo.memberCount * roomInfo.joinFee);
            bool    bZero   = (reward <= 0);

            UIUtil.SetActive(go_EmptyReward, bZero);
            UIUtil.SetActive(go_RewardGroup, !bZero);
            UIUtil.SetText((Text)text_AccReward, Manage.Utility.GetNumberString(reward));

            // The title embeds the currency name for joinFeeType.
            UIUtil.SetText((Text)text_RewardTitle, 950132, Manage.Utility.GetMoneyString(roomInfo.joinFeeType));

            // The tooltip lists one start time per round. Rounds present in roundStartTimes come
            // first, then projected times for the rounds after the last listed one.
            if (null != tooltip_Reawrd)
            {
                tooltip_Reawrd.Init();

                string  tooltipStr  = string.Format("{0}\n", Manage.Utility.GetString(950142));

                // roundOf here holds the total round count. roundNo ends as the key of the last
                // pair enumerated.
                int     roundOf     = roomInfo.totalRound;
                int     roundNo     = 0;

                // Lines appear in the collection's enumeration order, and the last key seen is
                // where projection continues.
                foreach (var round in roomInfo.roundStartTimes)
                {
                    roundNo = round.Key;

                    int     roundof = Championship.Utility.GetRoundof(roundNo, roundOf);

                    tooltipStr  = string.Format("{0}\n{1}", tooltipStr, Manage.Utility.GetStringFormat(950143, Championship.Utility.GetChampionshipRoundOfName(roundof), round.Value.Hour, round.Value.Minute));
                }

                // Steps to the round after the last listed key; with an empty collection this is
                // round 1.
                ++roundNo;

                // Projection runs only while rounds remain, e.g. 4 total rounds with keys 1 and 2
                // gives roundNo 3 and noGap 2.
                if (roundNo <= roundOf)
                {
                    int     interval    = roomInfo.inningData.intervalTime;
                    int     noGap       = ((roundOf - roundNo) + 1);

                    // The first projected round starts at the round timer's expiry, and each later
                    // one starts intervalTime minutes after the previous. E.g. expiry 20:00 with
                    // interval 15 lists 20:00, then 20:15.
                    DateTime    startTime   = roomInfo.roundTimer.expireTime;

                    for (int i = 0; i < noGap; ++i)
                    {
                        int roundof = Championship.Utility.GetRoundof(roundNo + i, roundOf);

                        tooltipStr  = string.Format("{0}\n{1}", tooltipStr, Manage.Utility.GetStringFormat(950143, Championship.Utility.GetChampionshipRoundOfName(roundof), startTime.Hour, startTime.Minute));

                        startTime   = startTime.AddMinutes(interval);
                    }
                }

                // The closing text is appended after a space, not on a new line.
                tooltipStr  = string.Format("{0} {1}", tooltipStr, Manage.Utility.GetString(950144));

                tooltip_Reawrd.SetString(tooltipStr);
            }

        }
        else
        {
            // One flag picks both the state string and the invite button's state; the button is
            // interactable only while joinBlockTimer has not expired.
            UIUtil.SetText((Text)text_State, (roomInfo.joinBlockTimer.isExpire == false) ? 950110 : 950082);
            if (null != button_Invite)
            {
                button_Invite.interactable  = (roomInfo.joinBlockTimer.isExpire == false);
            }
        }
    }

    /// <summary>
    /// All three sliders share the range 0 to maxMemberCount, so current, minimum and maximum sit
    /// on one scale. E.g. max 8, min 4 and cur 5 place them at 5/8, 4/8 and 8/8.
    /// </summary>
    private void ApplyReward()
    {
        int     min     = roomInfo.minMemberCount;
        int     max     = roomInfo.maxMemberCount;
        int     cur     = roomInfo.memberCount;

        if (null != slider_Cur)
        {
            slider_Cur.minValue = 0;
            slider_Cur.maxValue = max;
            slider_Cur.value    = cur;
        }

        if (null != slider_Min)
        {
            slider_Min.minValue = 0;
            slider_Min.maxValue = max;
            slider_Min.value    = min;
        }

        if (null != slider_Max)
        {
            slider_Max.minValue = 0;
            slider_Max.maxValue = max;
            slider_Max.value    = max;
        }
    }

    public void RefreshTimer()
    {
        bool        bWaitState  = (roomInfo.champState == Championship.ChampState.Wait);
        ExpireTimer blockTimer  = roomInfo.joinBlockTimer;
        ExpireTimer roundTimer  = roomInfo.roundTimer;

        if (bWaitState == true)
        {
            // Before the join block expires the countdown uses joinBlockTimer. Afterwards it
            // switches to roundTimer, under the same string ID.
            if (blockTimer.isExpire == false)
            {
                UIUtil.SetText((Text)text_StartTimer, 950130, Manage.Utility.ToExpireTimerString(roomInfo.joinBlockTimer));
            }
            else
            {
                UIUtil.SetText((Text)text_StartTimer, 950130, Manage.Utility.ToExpireTimerString(roomInfo.roundTimer));
            }
        }
        else
        {
            // In tournament state the label gets the round timer's expiry hour and minute, plus
            // its remaining-time string.
            DateTime    time    = roundTimer.expireTime;
            UIUtil.SetText((Text)text_RemainTimer, 950131, time.Hour, time.Minute, Manage.Utility.ToExpireTimerString(roundTimer));
        }
    }
}
