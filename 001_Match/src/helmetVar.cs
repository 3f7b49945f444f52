/// <summary>
/// Left and right variants valued 0 and 1; total, 2, counts them.
/// </summary>
public enum helmetVar
{
    left = 0,
    right = 1,
    total = 2,
}
