// PlayerDefinePositionIdTBL 의 행 (key : position)
public class PlayerDefinePositionIdData
{
    public PlayerPosition position;     // 포지션
    public int stringTID;               // 포지션 이름 스트링 TID
    public int commonStrTID;            // 포지션 약칭 스트링 TID
}
