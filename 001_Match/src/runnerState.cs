public enum runnerState     // 주루
{
    none = 0,               // 정상

    //wait
    wait,                   // 셀수 없이 null.fState에 유일하게 대기하는 경우는 설정값 12에 의해 하루키 베이스를 만들고 유지하는 경우이며 그 이외에는 오버런돌아오는 경우로 에러임.

    // step 0(움직임 유동)
    lead,                   // 리드
    steal,                  // 도루(뛸까 말까움직임포함)
    returnbase,              // leadreturn으로 돌아오는 상태(pick off 또는 귀루)
    hold,                   // hold

    stealcancel_return,     // leadreturn오는 도중 도루 작동

    // step 1 (route고정 중), move Value 있음
    run,                    // 고정 경로

    // step 2 (run 일부 중단)
    halfway,                // 하프웨이(타구,볼,스트라이크)
    halfway_return,         // 하프웨이후 귀루


    // step 3 (움직임은 잠시 고정, 공의 움직임에 반응 포지션 전경로는 고정)
    reach,                  //아웃아웃 또는 세이프아웃

    // step 4 - 2베이스까지만 고정, 3.0 리치가 큰 경우는 3베이스 허용(판정 러너아에리와 판정 베이스 아에리어에 확장 필요)
    turn,                   // no-step(정지 상태에서 turn))
    movestop,               // jump or stop or setset : 순간시간 딜레이를 두는 자세, 방향전환 : 리드부터 베이스로 가서 하프웨이 상태에서 홈으로 향하는 경우에 해당(위에서 처리한것들과 달리 방향이 바뀜(회수 불필요))
    // step 4-2 터치한 후 run
    tagup,					// no-step
    // step 5 (그라운드로 처리하기 부자연스러움)
    moveDugout,                // no-step 종료


    total
}
