/*
 * Shows one custom championship room as a list row: number, title, member count, secret icon,
 * round info, state, innings, start time and deck images. Apply stores the RoomInfo and fills
 * every part once. Update calls SetStartTime every frame so the countdown stays current; the state
 * text changes only when Apply runs again.
 */
using UnityEngine;
using UnityEngine.UI;

using Manage;
using Manage.Localize;

public class ChampionshipCustomRoomItemUI : UIBase{
    [SerializeField] Text text_State;
    [SerializeField] Text text_PlayType;
    [SerializeField] Text text_UseDeck;
    [SerializeField] Image[] image_UseDecks;
    [SerializeField] Text text_Inning;
    [SerializeField] Text text_RoomNo;
    [SerializeField] Text text_Title;
    [SerializeField] Text text_UserCount;
    [SerializeField] Text text_StartTime;
    [SerializeField] Text text_TotalRound;
    [SerializeField] Text text_roundOf;
    [SerializeField] GameObject go_SecretIcon;

    /// <summary>
    /// May be null; Apply then stops after storing it, and SetStartTime returns early on every
    /// frame.
    /// </summary>
    protected Championship.RoomInfo roomInfo;

    public override void Init(){
        base.Init();
    }

    public void Update()
    {
        SetStartTime();
    }

    public void Apply(Championship.RoomInfo roomInfo)
    {
        this.roomInfo = roomInfo;
        if (null == roomInfo) { return; }

        UIUtil.SetText(text_RoomNo, 950018, roomInfo.roomID);
        UIUtil.SetText(text_Title, roomInfo.roomName);
        // Shows current over maximum members, e.g. "3/8".
        UIUtil.SetText(text_UserCount, "{0}/{1}", roomInfo.memberCount, roomInfo.maxMemberCount);
        UIUtil.SetActive(go_SecretIcon, roomInfo.isSecret);

        UIUtil.SetText(text_TotalRound, roomInfo.totalRound);
        // The round label is computed for the first round of the room's total round count.
        UIUtil.SetText(text_roundOf, 950042, Championship.Utility.GetRoundof(1, roomInfo.totalRound));

        SetState();
        SetPlayType();
        SetInning();
        SetStartTime();
        SetUseDeck();
    }

    void SetState()
    {
        if (null == roomInfo || null == text_State) { return; }

        var state = roomInfo.champState;
        // A waiting room shows one text while its join block timer is still running and another
        // once it has expired; every other state shares a third text.
        if (Championship.ChampState.Wait == state)
        {
            if (roomInfo.joinBlockTimer.isExpire == false)
            {
                UIUtil.SetText(text_State, 950005);
            }
            else
            {
                UIUtil.SetText(text_State, 950111);
            }
           
        }
        else
        {
            UIUtil.SetText(text_State, 950006);
        }
        
    }

    void SetPlayType()
    {
        if (null == roomInfo || null == text_PlayType) { return; }
    }

    void SetInning() {
        if (null == roomInfo || null == text_Inning) { return; }

        UIUtil.SetText(text_Inning, roomInfo.inningData.inningStringID);
    }

    void SetStartTime()
    {
        if (null == roomInfo) { return; }

        var isExcute = roomInfo.isPlaying;
        var timerInfo = roomInfo.roundTimer;
        var joinBlockTimer = roomInfo.joinBlockTimer;

        var expireTime = timerInfo.expireTime;

        // Before play, the join block deadline and its countdown are shown while that timer runs;
        // after it expires, the round timer's deadline and countdown are shown instead.
        if (isExcute == false)
        {
            if (joinBlockTimer.isExpire == false)
            {
                var joinExpireTime = joinBlockTimer.expireTime;
                UIUtil.SetText(text_StartTime, 950110,joinExpireTime.Hour, joinExpireTime.Minute, Manage.Utility.ToExpireTimerString(joinBlockTimer));
            }
            else
            {
                UIUtil.SetText(text_StartTime, 950082, expireTime.Hour, expireTime.Minute, Manage.Utility.ToExpireTimerString(timerInfo));
            }
        }
        else
        {
            // During play, the label shows the name of the room's current roundOf and the
            // countdown of the round timer.
            var currentRound = roomInfo.roundNo;
            var roundOf = roomInfo.roundOf;
            var roundof = Championship.Utility.GetRoundof(currentRound + 1 , roomInfo.totalRound);
            UIUtil.SetText(text_StartTime, 950083, Championship.Utility.GetChampionshipRoundOfName(roundOf), Manage.Utility.ToExpireTimerString(timerInfo));
        }
    }

    void SetUseDeck()
    {
        if (null == roomInfo) { return; }

        var championshipPlayerTypeOptionData =
            ChampionshipPlayerTypeOptionTBL.GetData(1 /* 기본 모드 TID */);

        // The label always comes from player-type row 1, whatever the room's own setting.
        UIUtil.SetText(text_UseDeck, championshipPlayerTypeOptionData.playerTypeStringID);
        for (var i = 0; i < image_UseDecks.Length; ++i) {
            // Only the image whose index equals the room's modeType is shown, e.g. modeType 2
            // shows image_UseDecks[2]; if the value is outside the array, no image is shown.
            UIUtil.SetActive(image_UseDecks[i], i == (int)roomInfo.modeType);
        }
    }
}
