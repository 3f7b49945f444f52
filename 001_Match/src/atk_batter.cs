public enum atk_batter      //11.06 타격
{
    bBunt = 0,              //GP : fSetBunt ClickUI, Remote // BM(:) : Set, Reset
    bReady,                 //GP : fSetFBReady // BM(:) : `1(Ready)에서 장전
    bHit,                   //GP : fSetSwing // BM(:) : UI Click + (Ready)
    bSwing,                 //GP : fSetSwing // BM(:) : `2(Hit)에서 장전
    nHitStep,               //GP : fSetHitStepNT // BM(:) : Step<Wait>.UpdateMaximum, StepCounter, fSetHitStepNT, 판정, (`4(Swing_complete))에서 Clear
    nStrikeZone,            //GP : fSetStrikeZone // BM(:) : Current값을 Acceptor에 적용하여 Controller에 연결
    nSwing,                 //GP : fSetSwingType // BM(:) : fSetSwingType
    nBatterValue,           //BM : fSetBatter_normal
    fHitBlendX,             //BM : fPath // 안쓰고 fPath에서 적용
    fHitBlendY,             //BM : fPath
    total
}
