/*
 * Shows the scoreboard view for the Score state. The view shows both teams' marks and names, the
 * current away and home runs, and the inning with its half. All values are read from the game
 * manager and the scoreboard each time the panel is entered, so they match the game at that
 * moment.
 */
using Manage;
using Match;
using UnityEngine;
using UnityEngine.UI;

public class GameGetScoreUI : UIBase, IGameStateUI
{
    [SerializeField]
    private Unit.UnitTeamUI unitAway;
    [SerializeField]
    private Text txtAUserName;
    [SerializeField]
    private Text txtAScore;

    [SerializeField]
    private Unit.UnitTeamUI unitHome;
    [SerializeField]
    private Text txtHUserName;
    [SerializeField]
    private Text txtHScore;

    [SerializeField]
    private Text txtInning;


    public GameManager      gameMgr      { get { return Match.Instance.gameMgr; } }
    public DataManager      dataMgr      { get { return Match.Instance.dataMgr; } }
    public GameScoreboard   gameScore    { get { return Match.Instance.gameScore; } }

    //------------------------------------------------------------------------
    //Process option
    public void Apply()
    {
        ApplyTeamUnit();
        ApplyScore();
        ApplyInning();
    }

    void ApplyTeamUnit()
    {
        // Away and home are taken from the game manager; the scores in ApplyScore come from the
        // scoreboard.
        TeamInfo awayTeam = gameMgr.awayTeam.teamInfo;
        TeamInfo homeTeam = gameMgr.homeTeam.teamInfo;

        // A missing team unit is skipped, while the name text is still set.
        if (unitAway != null)
        {
            unitAway.Apply(awayTeam.teamTID);
        }

        if (unitHome != null)
        {
            unitHome.Apply(homeTeam.teamTID);
        }

        UIUtil.SetText(txtAUserName, awayTeam.teamName);
        UIUtil.SetText(txtHUserName, homeTeam.teamName);
    }

    void ApplyScore()
    {
        int awayScore = gameScore.awayScore;
        int homeScore = gameScore.homeScore;

        UIUtil.SetText(txtAScore, awayScore.ToString());
        UIUtil.SetText(txtHScore, homeScore.ToString());
    }

    /// <summary>
    /// The top and bottom halves use different format strings with the inning number. Any other
    /// inning type leaves the inning text as it was.
    /// </summary>
    void ApplyInning()
    {
        if (gameScore.inningType == InningType.Top)
        {
            UIUtil.SetText(txtInning, Manage.Utility.GetStringFormat(910057, gameScore.inning));
        }
        else if (gameScore.inningType == InningType.Bottom)
        {
            UIUtil.SetText(txtInning, Manage.Utility.GetStringFormat(910058, gameScore.inning));
        }
    }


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

    public void SetActive(GameStateType state)
    {
            bool result = false;
        switch (state)
        {
            case GameStateType.Score:      result = true;      break;
        }

        SetActive(result);
    }

    #endregion
}
