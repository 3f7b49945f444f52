public enum partsType          // 서브파츠(사용방법) 추가
{
    // 벤치※객체
    face = 0,
    glass,
    body,
    pants,
    underShirtHalfL,
    underShirtHalfR,
    beard,      // - UI용
    hair,       // - UI용
    neckless,   // - UI용
    spike,      //left, right는 별도 지정)
    armL,
    armR,
    handL,
    handR,

    // 공격측 ※
    b_helmet = 100,
    b_batL,
    b_batR,
    b_armBandL,        //capType에 따른다
    b_armBandR,
    b_elbowGuardL,     //armType에 따른다
    b_elbowGuardR,
    b_footGuardL,
    b_footGuardR,
    b_batter_gloveL,
    b_batter_gloveR,

    // 주루측 ※
    r_runnerGloveL = 200,
    r_runnerGloveR,  
    
    // 수비측 ※
    d_cap = 300,
    d_pitcher_gloveL,  // 범위는 300~399까지에서 정의
    d_pitcher_gloveR,
    d_firstBase_gloveL,
    d_firstBase_gloveR,
    d_infield_gloveL,
    d_infield_gloveR,
    d_outfield_gloveL,
    d_outfield_gloveR,

    // 포수측 ※
    c_helmet = 400,
    c_body,
    c_footGuard,
    c_glove,

    // 파츠타입 총길이
    total
}
