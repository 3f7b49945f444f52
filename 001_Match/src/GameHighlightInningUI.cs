/*
 * Shows an inning banner image in highlight games while the inning is changing. It builds a sprite
 * key from the scoreboard's inning number and half, and is only active when the inning still has
 * fewer than three outs.
 */
using Match;
using UnityEngine;
using UnityEngine.UI;

public class GameHighlightInningUI : UIBase, IGameStateUI
{
    [SerializeField]
    private Image imgInning;

    private GameScoreboard gameScore    { get { return Match.Instance.gameScore; } }

    public void Apply()
    {
        // The key is "HL_" plus the inning number plus U for the top half or D for any other half,
        // so the bottom of the 3rd gives "HL_3D".
        string strKey = string.Format("HL_{0}{1}", gameScore.inning, gameScore.inningType == InningType.Top ? "U" : "D" );
        UIUtil.SetImage(imgInning, "Highlight", string.Empty, strKey);
    }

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
            case GameStateType.ChangeInning:
            case GameStateType.ChangeInningEnd:     result = Match.Instance.MatchInfo.isHighlightGame && Match.Instance.MatchInfo.outCount < 3;     break;// 이닝의 아웃카운트가 3이면 종료 시퀀스를 표시하지 않아서 스킵
        }

        SetActive(result);
    }

    #endregion
}
