/// <summary>
/// Three simulator modes with explicit values 0 to 2; Max, 3, counts them.
/// </summary>
public enum SimulatorType
{
    Quick = 0,
    Highlight = 1,
    Replay = 2,
    Max
}
