public enum runner_runstep
{
    wait = 0,   // 초기값
    cast_run,   // 달리기 준비 모션 : 캐스트 이후, 이벤트 시작직전
    run,        // 이벤트 시작 후 
    end,        // 도착
    total
}
