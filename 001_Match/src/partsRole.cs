/// <summary>
/// Ten part roles numbered 0 to 9; total, 10, counts them.
/// </summary>
public enum partsRole          // 서브파츠(사용방법) 추가
{
    common = 0,
    offence_common,
    batter,
    runner,         
    defender_common,
    pitcher,
    fb,             //fb, input
    infielder,
    outfielder,
    catcher,
    total
}
