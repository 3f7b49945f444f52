/// <summary>
/// Three season setting keys valued 0 to 2; Max, 3, counts them.
/// </summary>
public enum SeasonDefineData
{
    SeasonWinLoseExpMax,
    SeasonPlayerExpPossibleGameCount,
    SeasonHighlightStreakPlayMax,

    Max
}
