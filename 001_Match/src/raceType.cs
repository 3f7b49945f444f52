/// <summary>
/// none at 0, then four values 1 to 4; total is 5.
/// </summary>
public enum raceType
{
    none = 0,
    asia = 1,
    white = 2,
    black = 3,
    hispanic = 4,
    total
}
