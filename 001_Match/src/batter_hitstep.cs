public enum batter_hitstep
{
    wait = 0,       //대기
    ready,          //타격 준비중 - FBready 맞추기, 스탠스 타이밍, 모션 타이밍 등
    hit,            //타격 ( 대기 시간 : 스윙의 0.5배 )
    swing,          //헛스윙
    cancel,         //타격 포기
    total
}
