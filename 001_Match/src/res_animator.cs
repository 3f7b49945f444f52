public enum res_animator       // 주의 : 사용할 레퍼런스 클래스 별로 선언 : 사실상 AC 하나만 받아야 한다.
{
    offense = 0,    //def_pitcher
    defense,        //def_infield
    judge_ch,       //judge_ch.anim, 캐릭터는 팔 흔들고, 심판은 ball squish
    judge,
    total
}
