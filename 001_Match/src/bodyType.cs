/// <summary>
/// Three body types valued 0 to 2; total, 3, counts them.
/// </summary>
public enum bodyType
{
    normal = 0,
    fat = 1,
    buff = 2,
    total = 3,
}
