/*
 * Fills the panel that introduces the batter who is about to hit. The panel shows the batting
 * team, the batter's card and profile, a season record picked by game mode, today's at-bats and
 * hits, and a tab-separated list of the batter's recent plate results. OnEnter calls SetActive
 * first, so Apply only redraws when the state turned the panel on. Every read goes through
 * Match.Instance and the attack team's current batter at the moment Apply runs, so the panel
 * follows whoever is batting then. The card object is created once and then reused on later
 * entries.
 */
using Match;
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public class GameBatterAdmissionUI : UIBase, IGameStateUI
{
    [SerializeField]
    private Unit.UnitTeamUI unitTeam;

    [SerializeField]
    private Unit.UnitPlayerUI unitPlayer;

    [SerializeField]
    private Unit.UnitRecordUI unitSRecord;

    [SerializeField]
    private Unit.UnitStringUI unitStrings;

    [SerializeField]
    private Image imgTeamMark700;

    [SerializeField]
    private GameObject goCardRoot;

    [SerializeField]
    private Text txtSeason;

    [SerializeField]
    private Text txtGRecord;

    [SerializeField]
    private Text txtSituation;


    private GameManager gameMgr { get { return Match.Instance.gameMgr; } }
    private DataManager dataMgr { get { return Match.Instance.dataMgr; } }

    /// <summary>
    /// Read again on every access, so each Apply step uses the attack team's batter at that moment.
    /// </summary>
    private Player batter { get { return gameMgr.attackTeam.curBatter; } }

    /// <summary>
    /// Created lazily by ApplyPlayer and kept for later calls, so repeated entries reuse one card
    /// rather than adding more.
    /// </summary>
    private PlayerCard_Normal uiCard { get; set; }

    //---------------------------------------------
    //Process
    public void Apply()
    {
        ApplyString();

        // Each step writes to its own widgets, so they do not depend on one another; all of them
        // except ApplyString read the same current batter.
        ApplyTeam();
        ApplyPlayer();
        ApplySeasonRecord();
        ApplyTodayRecord();
        ApplyTodaySituation();
    }

    void ApplyString()
    {
        Unit.UnitStringUI.Set(unitStrings, 0, 910045);
    }

    void ApplyTeam()
    {
        // Takes the team from Match.Instance.attackTeam, while the batter comes from
        // gameMgr.attackTeam.
        int teamTID = Match.Instance.attackTeam.teamInfo.teamTID;

        if (unitTeam != null)
        {
            unitTeam.Apply(teamTID);
        }

        TeamResourceData teamResc = TeamResourceTBL.GetData(teamTID);
        // When the team has no resource row, a null sprite is passed on to UIUtil.SetImage.
        Sprite spriteTeam = (teamResc == null) ? null : Manage.Utility.GetSpriteTeamMark700(teamResc.emblem_700);

        UIUtil.SetImage(imgTeamMark700, spriteTeam);
    }

    void ApplyPlayer()
    {
        if (unitPlayer != null)
        {
            unitPlayer.Apply(batter.playerBase);
        }

        // Creates the card only when a mount point is assigned. The card is parented and then
        // given a scale of one and a zero anchored position, so it sits at the mount's origin
        // whatever transform it carried before.
        if (uiCard == null && goCardRoot != null)
        {
            uiCard = GameObject.Instantiate(AppResc.playerCard_Small) as PlayerCard_Normal;
            uiCard.rectTransform.SetParent(goCardRoot.transform);
            uiCard.rectTransform.localScale = Vector3.one;
            uiCard.rectTransform.anchoredPosition = Vector3.zero;
        }

        if (uiCard != null)
        {
            uiCard.SetPlayer(batter.playerBase);
        }
    }

    /// <summary>
    /// Chooses which record feeds the record unit and what the season line says. Quick, event and
    /// tutorial matches use realRec and the player's year. MyClub, League and Challenge ExInning
    /// use sBatterRec or realRec, and the season line shows a season number or a single space.
    /// Home-run-race challenges, unlisted sub-modes and other modes change nothing, so these
    /// widgets keep what they showed before.
    /// </summary>
    void ApplySeasonRecord()
    {
        switch (dataMgr.gameMode)
        {
            case GameMode.QuickMatch:
            case GameMode.EventMatch:
            case GameMode.Tutorial:
                if (unitSRecord != null)
                {
                    unitSRecord.Apply(batter.realRec);
                }

                UIUtil.SetText(txtSeason, Manage.Utility.GetStringFormat(910046, batter.playerBase.year));
                break;

            case GameMode.MyClub:
                GameSubMode subMode = dataMgr.gameSubMode;

                switch (subMode)
                {
                    case GameSubMode.MyClub_Versus:
                        if (unitSRecord != null)
                        {
                            unitSRecord.Apply(batter.sBatterRec);
                        }

                        UIUtil.SetText(txtSeason, Manage.Utility.GetStringFormat(910047, dataMgr.setInfo.seasonNo));
                        break;

                    case GameSubMode.MyClub_Season:
                        if (unitSRecord != null)
                        {
                            unitSRecord.Apply(batter.sBatterRec);
                        }

                        // A single space rather than an empty string blanks the season line.
                        UIUtil.SetText(txtSeason, " ");
                        break;
                }
                break;

            case GameMode.League:
                if (unitSRecord != null)
                {
                    unitSRecord.Apply(batter.sBatterRec);
                }

                UIUtil.SetText(txtSeason, " ");
                break;

            case GameMode.Challenge:
                switch ( dataMgr.gameSubMode )
                {
                    case GameSubMode.Challenge_Daily_HomerunRace:
                    case GameSubMode.Challenge_Weekly_HomerunRace:
                        break;
                    case GameSubMode.Challenge_Daily_ExInning:
                    case GameSubMode.Challenge_Weekly_ExInning:
                        if (unitSRecord != null)
                        {
                            unitSRecord.Apply(batter.realRec);
                        }

                        UIUtil.SetText(txtSeason, " ");
                        break;
                }
                break;
        }
    }

    /// <summary>
    /// A batter with no record yet shows zero for both counts. With 3 at-bats and 1 hit, the line
    /// reads 3, the at-bat label, a space, 1 and the hit label.
    /// </summary>
    void ApplyTodayRecord()
    {
        BatterRecord record = batter.batterRec;

        int ab = (record == null) ? 0 : record.AB;
        int hit = (record == null) ? 0 : record.HIT;

        string strAB = Manage.Record.Utility.GetRecordName(UnitEnum.PlayerRecord.B_AB);
        string strHIT = Manage.Record.Utility.GetRecordName(UnitEnum.PlayerRecord.B_HIT);

        UIUtil.SetText(txtGRecord, string.Format("{0}{1} {2}{3}", ab, strAB, hit, strHIT));
    }

    void ApplyTodaySituation()
    {
        UIUtil.SetText(txtSituation, GetTodaySituation());
    }

    /// <summary>
    /// Builds a tab-separated list of the batter's plate results for the current inning type,
    /// oldest first. It returns null when no situations exist, and also when none of them is a
    /// counted type.
    /// </summary>
    string GetTodaySituation()
    {
        List<GameSituationInfo> situations = Match.Instance.MatchInfo.gameSituation.GetListByCardTID(batter.cardTID, Match.Instance.MatchInfo.inningType);

        if (situations == null || situations.Count <= 0)
        {
            return null;
        }

        System.Text.StringBuilder sbStrip = new System.Text.StringBuilder();

        string result = null;
        // Caps the output at the 10 most recent counted results.
        int stripCount = 10;
        int appendCount = 0;
        // Walks from the newest entry backwards and prepends each piece, so older results end up
        // in front. For entries [strikeout, hit, groundout] it builds "go\t", then "hit\tgo\t",
        // then "so\thit\tgo\t".
        for (int i = situations.Count - 1; 0 <= i; --i)
        {
            // Clears the builder so it holds only the current entry's text.
            if (0 < sbStrip.Length)
            {
                sbStrip.Remove(0, sbStrip.Length);
            }

            switch (situations[i].situation)
            {
                case GameSituationType.HIT:
                case GameSituationType.HIT_2B:
                case GameSituationType.HIT_3B:
                    sbStrip.Append(Unit.Utility.GetResultFromSituationType(situations[i].situation));

                    // For hits, a positive extraValue is added in parentheses after the result
                    // label.
                    if (0 < situations[i].extraValue)
                    {
                        sbStrip.AppendFormat("({0}{1})", situations[i].extraValue, Manage.Utility.GetString(900107));
                    }

                    sbStrip.Append("\t");
                    ++appendCount;
                    break;

                case GameSituationType.HR:
                    // Home runs hand extraValue to the label helper rather than appending it in
                    // parentheses.
                    sbStrip.Append(Unit.Utility.GetResultFromSituationType(situations[i].situation, situations[i].extraValue));
                    sbStrip.Append("\t");
                    ++appendCount;
                    break;

                case GameSituationType.SO:
                case GameSituationType.GO:
                case GameSituationType.AO:
                case GameSituationType.GDP:
                    sbStrip.Append(Unit.Utility.GetResultFromSituationType(situations[i].situation));
                    sbStrip.Append("\t");
                    ++appendCount;
                    break;
            }

            // Situation types not listed above leave the builder empty, so they are neither
            // prepended nor counted toward the cap.
            if (0 < sbStrip.Length)
            {
                // On the first pass result is null, which string.Format writes as empty text.
                result = string.Format("{0}{1}", sbStrip.ToString(), result);

                if (stripCount <= appendCount)
                {
                    break;
                }
            }
        }

        if (!string.IsNullOrEmpty(result))
        {
            // Drops the trailing tab that the last prepended piece left at the end.
            result = result.Remove(result.Length - 1, 1);
        }

        return result;
    }

    //Process
    //------------------------------------------------------------------------
    #region IGameStateUI

    public void OnEnter(GameStateType state)
    {
        SetActive(state);

        if (isActive == false)
        {
            return;
        }

        Apply();
    }

    public void OnUpdate(GameStateType state)
    {
    }

    public void OnExit(GameStateType state)
    {
    }

    /// <summary>
    /// The panel is shown for BatterAdmission only outside highlight games, and for ChangePlayer
    /// only when the change is at the batter role. Every other state hides it.
    /// </summary>
    public void SetActive(GameStateType state)
    {
        bool result = false;
        switch (state)
        {
            case GameStateType.BatterAdmission:     result = !Match.Instance.MatchInfo.isHighlightGame;     break;
            case GameStateType.ChangePlayer:        result = (Match.Instance.attackTeam.changePlayerRole == E_PLAYER_POSITION.ePP_BATTER);     break;
        }

        SetActive(result);
    }

    #endregion
}
