/// <summary>
/// Names three roster lists; Max follows them, so its value 3 counts them.
/// </summary>
public enum RosterType
{
    Inven,
    Lineup,
    Storage,
    Max
}
