/*
 * Two parallel contracts for automatic play, one under MyClub.Auto and one under League.Auto. Each
 * has an IControl UI callback interface that takes play and max counts, a break Action and step
 * logs, and a Step enum of the stages in its loop.
 */
using UnityEngine;
using UnityEngine.UI;
using Coffee.UIExtensions;
using System;

namespace MyClub.Auto
{
    public interface IControl
    {
        void OnActiveUI(int playCount, int maxCount, Action onBreak);
        void OnRefreshUI(int playCount, int maxCount);
        void OnBreakUI();
        void OnLOG(Step step, string logInfo);
    }

    /// <summary>
    /// None is 0, so Entry is 1 and NextRound is 8.
    /// </summary>
    public enum Step
    {
        None = 0,
        Entry,
        RoundCheck,
        MatchCheck,
        MatchStart,
        MatchDoing,
        MatchResult,
        MatchResultEx,
        NextRound,
    }
}

namespace League.Auto
{
    public interface IControl
    {
        void OnActiveUI(int playCount, int maxCount, Action onBreak);
        void OnRefreshUI(int playCount, int maxCount);
        void OnBreakUI();
        void OnLOG(Step step, string logInfo);
    }

    /// <summary>
    /// Has the same members as the MyClub version, plus Recharter at 9 after NextRound.
    /// </summary>
    public enum Step
    {
        None = 0,
        Entry,
        RoundCheck,
        MatchCheck,
        MatchStart,
        MatchDoing,
        MatchResult,
        MatchResultEx,
        NextRound,
        Recharter,
    }
}
