/// <summary>
/// Two cap types valued 0 and 1; total equals 2, their count.
/// </summary>
public enum capType
{
    normal = 0,
    snapback = 1,
    total = 2,
}
