public enum StickDirections
{
    None        = -1,           // 없음

    Up          =  0,           // 위

    Right_Up    =  1,           // 우상단
    Right       =  2,           // 우
    Right_Down  =  3,           // 우하단

    Down        =  4,           // 아래

    Left_Down   =  5,           // 좌하단
    Left        =  6,           // 좌
    Left_Up     =  7            // 좌상단
}
