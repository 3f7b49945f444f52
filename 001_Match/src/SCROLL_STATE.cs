public enum SCROLL_STATE
{
    wait = 0,           // 대기
    play,               // 작동
}
