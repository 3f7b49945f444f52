/// <summary>
/// Seven shader color slots valued 0 to 6; total, 7, counts them.
/// </summary>
public enum shaderColor
{
    _MainCol = 0,
    _SubCol,
    _SubCol2,
    _VarCol1,
    _VarCol2,
    _VarCol3,
    _VarCol4,
    total
}
