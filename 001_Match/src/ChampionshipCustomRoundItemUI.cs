/*
 * Draws one match of a custom championship round: the two seeded players, their connection or
 * ready state, and either a ready view or the final score. Apply looks both players up in the
 * custom mode's member list by seed number. It hides the item when the match is null or neither
 * seed resolves, then picks the ready or match-end group and fills the two nested User views. The
 * resolved players are kept in fields so the click handlers can pass their account ID and division
 * to onDetailUser. A match with exactly one resolved player is treated as unearned: that player is
 * shown as the winner and the score is replaced by a fixed string.
 */
using Manage;
using System;
using UnityEngine.UI;

public class ChampionshipCustomRoundItemUI : UIBase
{
    /// <summary>
    /// Set by the owning list; receives the clicked player's accountID, then accountDivision.
    /// </summary>
    public  Action<int, int>                                onDetailUser    { get; set; }

    [UnityEngine.SerializeField]
    private Unit.UnitStringUI                               unit_StringUI   = null;

    [UnityEngine.SerializeField]
    private ChampionshipCustomRoundItemUI.User              ui_TopSeed      = null;
    [UnityEngine.SerializeField]
    private ChampionshipCustomRoundItemUI.User              ui_BotSeed      = null;

    [UnityEngine.SerializeField]
    private UnityEngine.GameObject                          go_ReadyGroup       = null;
    [UnityEngine.SerializeField]
    private UnityEngine.GameObject                          go_MatchEndGroup    = null;
    [UnityEngine.SerializeField]
    private Lorrotix.UI.UILabel                                 text_Score          = null;
    [UnityEngine.SerializeField]
    private Lorrotix.UI.UILabel                                 text_ScoreTitle     = null;
    [UnityEngine.SerializeField]
    private UnityEngine.RectTransform                       rt_ScoreGrid        = null;

    /// <summary>
    /// Stored by Apply even when null, and read later by SetUsers and the match-end score.
    /// </summary>
    private Championship.RoundMatch                         roundMatch  = null;
    /// <summary>
    /// Either user may be null when its seed number has no member; the click handlers then ignore
    /// that side.
    /// </summary>
    private Championship.User                               topUser     = null;
    private Championship.User                               botUser     = null;

    #region Properties

    private EventModeManager    eventModeMgr
    {
        get { return Singleton<EventModeManager>.Inst; }
    }

    private ChampionshipManager champMgr
    {
        get { return Singleton<ChampionshipManager>.Inst; }
    }

    #endregion

    // public - [Apply]

    public void Apply(Championship.RoundMatch roundMatch)
    {
        // Strings are applied on every call, before any early return, so even a hidden item has
        // its labels set.
        ApplyString();

        // The field is overwritten first, so a null match also drops the previous one.
        this.roundMatch = roundMatch;
        if (roundMatch == null)
        {
            SetActive(false);
            return;
        }

        topUser = champMgr.customMode.memberList.FindBySeedNo(roundMatch.topSeedNo);
        botUser = champMgr.customMode.memberList.FindBySeedNo(roundMatch.botSeedNo);
        // The item is hidden only when neither seed resolves; one missing player still shows the
        // row.
        if (topUser == null && botUser == null)
        {
            SetActive(false);
            return;
        }

        // Exactly one resolved player makes the match unearned.
        bool    bUnearnedMatch  = (topUser == null || botUser == null);
        SetActive(true);

        // isMatchEnd picks which group is shown; SetUsers runs in both cases.
        if (roundMatch.isMatchEnd == true)
        {
            ApplyMatchEndGroup(bUnearnedMatch);
        }
        else
        {
            ApplyReadyGroup();
        }

        SetUsers();
    }

    // private - [Apply]

    private void ApplyString()
    {
        // Slots 2 and 3 both receive the same string ID.
        Unit.UnitStringUI.Set(unit_StringUI, 0, 950128);
        Unit.UnitStringUI.Set(unit_StringUI, 1, 950129);
        Unit.UnitStringUI.Set(unit_StringUI, 2, 950136);
        Unit.UnitStringUI.Set(unit_StringUI, 3, 950136);
    }

    /// <summary>
    /// The ready and match-end groups are shown one at a time; each Apply method turns the other
    /// off.
    /// </summary>
    private void ApplyReadyGroup()
    {
        UIUtil.SetActive(go_ReadyGroup, true);
        UIUtil.SetActive(go_MatchEndGroup, false);
    }

    private void ApplyMatchEndGroup(bool bUnearnedMatch)
    {
        UIUtil.SetActive(go_ReadyGroup, false);
        UIUtil.SetActive(go_MatchEndGroup, true);
        
        // An unearned match has no real score, so a fixed string replaces it and the score title
        // is hidden.
        if (bUnearnedMatch == true)
        {
            UIUtil.SetText((Text)text_Score, 950141);
            UIUtil.SetActive(text_ScoreTitle, false);
        }
        else
        {
            // Scores are shown top first, e.g. topScore 3 and botScore 1 give "3 : 1".
            UIUtil.SetText((Text)text_Score, "{0} : {1}", roundMatch.topScore, roundMatch.botScore);
            UIUtil.SetActive(text_ScoreTitle, true);
        }

        // Rebuilds the grid at once, so its layout matches the new score text and title
        // visibility.
        UnityEngine.UI.LayoutRebuilder.ForceRebuildLayoutImmediate(rt_ScoreGrid);
    }

    private void SetUsers()
    {
        // Does nothing unless both User views are assigned in the editor.
        if (ui_TopSeed == null || ui_BotSeed == null)
        {
            return;
        }

        bool    bIsTopWin    = false;
        bool    bIsBotWin    = false;

        int     topSeedNo = roundMatch.topSeedNo;
        int     botSeedNo = roundMatch.botSeedNo;

        // With one side missing, the present side is marked the winner regardless of winSeedNo.
        // Otherwise each side wins only if its seed equals winSeedNo, so a winSeedNo matching
        // neither seed marks both as non-winners.
        if (topUser == null)
        {
            bIsTopWin   = false;
            bIsBotWin   = true;
        }
        else if (botUser == null)
        {
            bIsTopWin   = true;
            bIsBotWin   = false;
        }
        else
        {
            bIsTopWin   = (topSeedNo == roundMatch.winSeedNo);
            bIsBotWin   = (botSeedNo == roundMatch.winSeedNo);
        }

        // The manager flag is evaluated only for a resolved user, since IsManager needs its
        // accountID. drawType goes to both sides, but only the winner's badges use it.
        ui_TopSeed.Apply(topUser, (topUser != null && champMgr.customMode.roomInfo.IsManager(topUser.accountID) == true), bIsTopWin, roundMatch.isMatchEnd, roundMatch.drawType);
        ui_BotSeed.Apply(botUser, (botUser != null && champMgr.customMode.roomInfo.IsManager(botUser.accountID) == true), bIsBotWin, roundMatch.isMatchEnd, roundMatch.drawType);
    }

    // event

    public void OnClickTopUser()
    {
        // Ignored when no listener is set or the top seed has no member; the same holds for the
        // bottom seed below.
        if (onDetailUser == null || topUser == null)
        {
            return;
        }

        if (onDetailUser != null)
        {
            onDetailUser(topUser.accountID, topUser.accountDivision);
        }
    }

    public void OnClickBotUser()
    {
        if (onDetailUser == null || botUser == null)
        {
            return;
        }

        if (onDetailUser != null)
        {
            onDetailUser(botUser.accountID, botUser.accountDivision);
        }
    }

    public void OnClickSound()
    {
        // Plays the OK sound and triggers no other action.
        AppSound.PlayUISound(UIEffectSound.Ok);
    }

    /// <summary>
    /// Editor-serialized view for one seed slot; most of its optional parts are null-checked before
    /// use.
    /// </summary>
    [Serializable]
    public class User
    {
        // UnityEditor
        public UnityEngine.GameObject                       go_MainGroup    = null;
        public UnityEngine.GameObject                       go_EmptyGroup   = null;
        public ChampionshipCustomMemberBaseUI               ui_Base         = null;

        public Lorrotix.UI.UISprite                             image_Win           = null;
        public Lorrotix.UI.UISprite                             image_Lose          = null;
        public Lorrotix.UI.UISprite                             image_DrawHR        = null;
        public Lorrotix.UI.UISprite                             image_DrawHIT       = null;
        public Lorrotix.UI.UISprite                             image_DrawSO        = null;
        public Lorrotix.UI.UISprite                             image_DrawAWAY      = null;
        public Lorrotix.UI.UISprite                             image_Disconnect    = null;
        public Lorrotix.UI.UISprite                             image_Connect       = null;
        public Lorrotix.UI.UISprite                             image_Ready         = null;

        public UnityEngine.RectTransform                    rt_LayoutGrid   = null;
        public Lorrotix.UI.UILabel                              text_State      = null;

        // public - [Apply]

        public void Apply(Championship.User user, bool isManager, bool isWin, bool isMatchEnd, Championship.DrawRecType drawType)
        {
            // A null user shows the empty group and skips every badge and the state text.
            if (user == null)
            {
                SetEmpty(true);
                return;
            }

            SetEmpty(false);

            if (null != ui_Base)
            {
                ui_Base.Apply(user, isManager);
            }

            // Win and lose badges appear only after the match ends; before that both stay hidden.
            if (null != image_Win)
            {
                UIUtil.SetActive(image_Win, (isMatchEnd == true && isWin == true));
            }

            if (null != image_Lose)
            {
                UIUtil.SetActive(image_Lose, (isMatchEnd == true && isWin == false));
            }

            // A connectState of 0 shows the disconnect badge. A positive value shows the connect
            // or ready badge, split by isReady. A negative value shows none of these three.
            if (null != image_Disconnect)
            {
                UIUtil.SetActive(image_Disconnect, (user.connectState == 0));
            }

            if (null != image_Connect)
            {
                UIUtil.SetActive(image_Connect, (0 < user.connectState && user.isReady == false));
            }

            if (null != image_Ready)
            {
                UIUtil.SetActive(image_Ready, (0 < user.connectState && user.isReady == true));
            }

            // Draw badges show only for the winner of an ended match with a matching drawType;
            // FIELD maps to the AWAY badge.
            if (null != image_DrawHR)
            {
                UIUtil.SetActive(image_DrawHR, (isMatchEnd == true && isWin == true && drawType == Championship.DrawRecType.HR));
            }

            if (null != image_DrawHIT)
            {
                UIUtil.SetActive(image_DrawHIT, (isMatchEnd == true && isWin == true && drawType == Championship.DrawRecType.HIT));
            }

            if (null != image_DrawSO)
            {
                UIUtil.SetActive(image_DrawSO, (isMatchEnd == true && isWin == true && drawType == Championship.DrawRecType.SO));
            }

            if (null != image_DrawAWAY)
            {
                UIUtil.SetActive(image_DrawAWAY, (isMatchEnd == true && isWin == true && drawType == Championship.DrawRecType.FIELD));
            }

            // The state text uses one string for connectState 0, and otherwise one of two strings
            // chosen by isReady.
            if (user.connectState == 0)
            {
                UIUtil.SetText(text_State, 950125);
            }
            else
            {
                if (user.isReady == true)
                {
                    UIUtil.SetText(text_State, 950127);
                }
                else
                {
                    UIUtil.SetText(text_State, 950126);
                }
            }

            // Marked for rebuild rather than rebuilt now, so the grid updates on the next layout
            // pass.
            UnityEngine.UI.LayoutRebuilder.MarkLayoutForRebuild(rt_LayoutGrid);
        }

        public void SetEmpty(bool isEmpty)
        {
            // The main and empty groups are always set to opposite visibility.
            UIUtil.SetActive(go_MainGroup, !isEmpty);
            UIUtil.SetActive(go_EmptyGroup, isEmpty);
        }
    }
}
