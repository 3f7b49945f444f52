/*
 * Drives the status bar at the bottom of the match screen, which has a main message and a skip
 * prompt. On entering a state, SetActive decides whether the bar shows, and if it does, Apply
 * writes the string for that state. OnUpdate then calls Refresh every frame, so a skip requested
 * in a network game during the lineup or batter states can swap the prompt to the waiting text.
 * The static SetSkipWait lets code outside this class reach the bar through the current game-play
 * scene.
 */
using Match;
using UnityEngine;
using UnityEngine.UI;

public class GameBottomUI : UIBase, IGameStateUI
{
    [SerializeField]
    private Text txtMain;
    [SerializeField]
    private Text txtSkip;


    //Manager
    //------------------------------------------------------------------------
    //Property
    public GameManager gameMgr      { get { return Match.Instance.gameMgr; } }
    public DataManager dataMgr      { get { return Match.Instance.dataMgr; } }
    public GameInfo gameInfo        { get { return gameMgr.gameInfo; } }


    //Manager
    //---------------------------------------------
    //Process
    public void Apply(GameStateType state)
    {
        switch (state)
        {
            case GameStateType.None:
            case GameStateType.StartWait:
                SetMainText(910014);        //~있습니다
                SetSkipText(910013);       //스킵 대기중
                break;
            case GameStateType.Wait:
                SetMainText(910014);        //~있습니다
                SetSkipText(910012);       //스킵
                break;
            case GameStateType.MatchInfo:
                SetMainText(910015);        //경기정보를 보고 있습니다
                SetSkipText(910012);
                break;
            case GameStateType.StadiumInfo:
                SetMainText(910016);        //구장정보를 <color=yellow><b>확인중</b></color>입니다
                SetSkipText(910012);
                break;
            case GameStateType.CasterInfo:
                SetMainText(910017);        //캐스터 정보를 보고 있습니다
                SetSkipText(910012);
                break;
            case GameStateType.WeatherInfo:
                SetMainText(910018);        //경기 당일의 날씨를 보고있습니다
                SetSkipText(910012);
                break;
            case GameStateType.PreviousInfo:
                SetMainText(910019);        //경기 프리뷰를 보고있습니다.
                SetSkipText(910012);
                break;
            case GameStateType.DefenseLineupInfo:
                SetMainText(910020);        //양팀 선수의 상세 정보를 체크하고 있습니다
                SetSkipText(910012);
                break;
            case GameStateType.PitcherAdmission:
                SetMainText(910021);        //선발투수에게 <color=yellow><b>시선</b></color>을 고정하고 있습니다
                SetSkipText(910012);
                break;
            case GameStateType.AttackLineupInfo:
                SetMainText(910022);        //<color=yellow><b>타자들의 분위기</b></color>를 살피고 있습니다
                SetSkipText(910012);
                break;
            case GameStateType.BatterAdmission:
                // The message gets the batting order plus one, so an order value of 2 is shown as
                // 3.
                SetMainText(Manage.Utility.GetStringFormat(910023, gameMgr.attackTeam.curBattingOrder + 1));       //타자를 만나고 있습니다.
                SetSkipText(910012);
                break;
            case GameStateType.ChangeInning:
                GameScoreboard scoreboard = Match.Instance.gameScore;
                // The message is chosen by top or bottom half. Any other inning type leaves the
                // main text unchanged.
                if (scoreboard.inningType == InningType.Top)
                {
                    SetMainText(Manage.Utility.GetStringFormat(910024, scoreboard.inning));      //이닝 초가 시작됩니다
                }
                else if (scoreboard.inningType == InningType.Bottom)
                {
                    SetMainText(Manage.Utility.GetStringFormat(910025, scoreboard.inning));      //이닝 말이 시작됩니다
                }
                break;
            case GameStateType.ChangeInningEnd:
                break;
            case GameStateType.ChangePlayer:
                break;
            case GameStateType.MissionGamePlayInfo:
                SetMainText(910250);        // 오늘의 미션을 확인하고 있습니다.
                SetSkipText(910012);
                break;
            case GameStateType.Pause:
                SetMainText(910202);        // 일시정지
                SetSkipText(910203);        // 게임 진행 중
                break;
        }
    }

    /// <summary>
    /// Called every frame from OnUpdate. It only acts in the attack-lineup and batter states, and
    /// only in a network game whose skip flag is set. Because it rewrites the prompt on each call,
    /// the waiting text stays in place while those conditions hold.
    /// </summary>
    public void Refresh(GameStateType state)
    {
        switch (state)
        {
            case GameStateType.AttackLineupInfo:
            case GameStateType.BatterAdmission:
                if (gameMgr.isNetworkGame && gameMgr.gameJumper.isSkip)
                {
                    SetSkipWaitText();
                }
                break;
        }
    }

    void SetMainText(int stringTID)
    {
        UIUtil.SetText(txtMain, stringTID);
    }

    void SetMainText(string text)
    {
        UIUtil.SetText(txtMain, text);
    }

    void SetSkipText(int stringTID)
    {
        UIUtil.SetText(txtSkip, stringTID);
    }


    /// <summary>
    /// Finds the scene two ways. When AppScene reports the game-play scene type, it casts
    /// AppScene.scene. Otherwise it searches the loaded objects. If the scene or any UI link down
    /// to the bottom bar is missing, the request is dropped without effect.
    /// </summary>
    public static void SetSkipWait()
    {
        GamePlayScene gamePlayScene = (AppScene.sceneType == SceneType.GamePlayScene) ? AppScene.scene as GamePlayScene : GameObject.FindObjectOfType<GamePlayScene>();
        if (gamePlayScene == null
            || gamePlayScene.sceneUI == null
            || gamePlayScene.sceneUI.uiGamePlay == null
            || gamePlayScene.sceneUI.uiGamePlay.bottomUI == null)
        {
            return;
        }

        gamePlayScene.sceneUI.uiGamePlay.bottomUI.SetSkipWaitText();
    }

    public void SetSkipWaitText()
    {
        SetSkipText(910013);      // 스킵 대기중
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

        Apply(state);
    }

    public void OnUpdate(GameStateType state)
    {
        Refresh(state);
    }

    public void OnExit(GameStateType state)
    {
    }

    /// <summary>
    /// The pre-game, lineup, batter and inning states show the bar only outside highlight games.
    /// Pause shows it only when this side did not start the pause. Every other state, including
    /// None, Wait and ChangePlayer, gives false, even though Apply has text for some of them.
    /// </summary>
    public void SetActive(GameStateType state)
    {
        bool result = false;

        switch (state)
        {
            case GameStateType.StartWait:
            case GameStateType.MatchInfo:
            case GameStateType.StadiumInfo:
            case GameStateType.CasterInfo:
            case GameStateType.WeatherInfo:
            case GameStateType.PreviousInfo:
            case GameStateType.DefenseLineupInfo:
            case GameStateType.PitcherAdmission:
            case GameStateType.AttackLineupInfo:
            case GameStateType.MissionGamePlayInfo:
            case GameStateType.BatterAdmission:
            case GameStateType.ChangeInning:
            case GameStateType.ChangeInningEnd:     result = !gameMgr.isHighlightGame;                           break;
            case GameStateType.Pause:               result = !gameInfo.isMyPause;                        break;
        }

        SetActive(result);
    }

    #endregion
}
