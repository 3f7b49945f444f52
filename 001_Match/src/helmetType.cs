/// <summary>
/// Three helmet types valued 0 to 2; total, 3, counts them.
/// </summary>
public enum helmetType
{
    normal = 0,
    both = 1,
    faceGuard = 2,
    total = 3,
}
