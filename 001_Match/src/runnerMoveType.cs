/// <summary>
/// Two movement kinds, linear 0 and curve 1; total is 2.
/// </summary>
public enum runnerMoveType
{
    linear = 0,
    curve,
    total
}
