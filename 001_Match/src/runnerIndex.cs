using UnityEngine;

public enum runnerIndex
{
    Destroy = -2,   // 공의 정지 후, 주자를 홈으로 이동시키고 Destroy 전까지의 주자 인덱스 값
    IndexError = -1,// 인덱스 변수의 에러값


    // 주회상 인덱스의 목록은 반드시 0부터 시작, 인덱스의 최대값이 Total이 되도록 설정
    Batter = 0,
    Runner1B = 1,
    Runner2B = 2,
    Runner3B = 3,

    // 항상 마지막이어야 할 토탈값
    Total
}
