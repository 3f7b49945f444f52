/// <summary>
/// Grades S through F valued 0 to 6 in declared order, with no Max member.
/// </summary>
public enum StatGrade
{
    S = 0,
    A,
    B,
    C,
    D,
    E,
    F
};
