public enum pitcherItem        // 포트폴리오 대쉬보드
{
    hold1b = 0,
    hold2b,
    hold3b,
    pitchLog,      //pitchLog는 별도로 정리, 투수 수치 및 구속 체크가 가능하도록.
    catcherlead,      //볼 위치에 따른 투수 머리로 찍히는 빨간 점에 대한 3D 공 형식의 On/Off
    ibb,
    pitch,      //사장님 설정 //상대팀은 게임시작시 80%, 50%(50p 1빈도 안타의 범위에서 외곽공이 많아지면 올림), 20%(볼이 나오지 않도록 하면 이 값을 중가시킴) 
    camera,     //카메라 위치 1, 2, 3
}
