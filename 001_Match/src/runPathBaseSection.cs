/// <summary>
/// Six base-to-base path sections valued 0 to 5; total, 6, counts them.
/// </summary>
public enum runPathBaseSection
{
    B_0to2 = 0,
    B_0to3,
    B_0toH,
    B_1to3,
    B_1toH,
    B_2toH,
    total
}
