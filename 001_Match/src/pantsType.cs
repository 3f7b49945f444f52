public enum pantsType          // 바지는 벤치에서 분리하지 않아도 됨.
{
    normal = 0,
    over_socks = 1,
    old_style = 2,
    total = 3,
}
