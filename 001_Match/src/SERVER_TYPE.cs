public enum SERVER_TYPE
{
    BSERVER,                //서버정보
    GSERVER,                //게임서버
    ASERVER,             //리그서버
    CSERVER,                //챔피언쉽서버
    CHAMPSERVER,            //챔프매칭서버
    SERVER_MAX,
}
