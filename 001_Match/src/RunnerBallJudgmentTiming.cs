/// <summary>
/// Four ball events, hit, bound, catch and throw, valued 0 through 3 in order.
/// </summary>
public enum RunnerBallJudgmentTiming
{
    OnHit,
    OnBound,
    OnCatch,
    OnThrow
}
