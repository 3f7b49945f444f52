/*
 * Enums for the MyClub versus flow: screen states numbered 0 to 5, and versus types with explicit
 * values.
 */
using DG.Tweening;
using UDT;

namespace MyClub
{
    public enum VersusState
    {
        Main = 0,
        Action,
        Highlight,
        MatchStart,
        MatchFinish,
        MatchResult,
    }

    public enum VersusType
    {
        Action = 3,
        Highlight = 4,
        Max = 2
    }
}
