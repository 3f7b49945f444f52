public enum armType            //팔꿈치보호대 - left right
{
    undershirt_long = 0,
    none = 1,
    undershirt_short = 2,
    total = 3,
}
