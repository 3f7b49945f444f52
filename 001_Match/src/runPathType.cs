public enum runPathType
{
    Infield = 0,        // 내야 - type1
    Infield2OutField,   // 내누외 - type2
    OutField,           // 외야 - type3

    total
}
