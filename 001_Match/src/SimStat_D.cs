public enum SimStat_D
{
    inF_stability = 0,  // [IF]아랫 무게
    outF_agility,       // [OF]순발력
    inF_throwPower,     // [IF]근력
    outF_throwPower,    // [OF]팔힘
    outF_throw,         // [OF]송구 안정성
    inF_defense,        // [IF]수비 범위
    Max
}
