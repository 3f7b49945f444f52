/// <summary>
/// off at 0, then left and right; total, 3, counts them.
/// </summary>
public enum pantsVar
{
    off = 0,
    left = 1,
    right = 2,
    total = 3,
}
