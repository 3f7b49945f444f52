/// <summary>
/// Shop element kinds from None at 0 through Free at 4; Max is 5.
/// </summary>
public enum ShopElementType
{
    None = 0,
    Period,
    PersnalLimit,
    GlobalLimit,
    Free,
    Max,
}
