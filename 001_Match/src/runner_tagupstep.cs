public enum runner_tagupstep    // 사용하지 않은 total 구간을 각 3베이스로 리드미컬 정리함
{
    return1b = 0,
    ready1b,                    //stay : run이벤트 발생 이전과 타자 타구 이후 상황에 무사 1, 2 루 및 일 아웃 1, 2루 경우를 위한 대기(run가능과 유사)
    cancel1b,                   //return : run이 끝나기 전에 return에서 blend시작, .onHit에서 run event에 t값으 삽입하여 현재위치에서 시작하지만 run event가 없는 곳은 충돌 가능
    return3b = 10,
    ready3b,
    cancel3b,
    total
}
