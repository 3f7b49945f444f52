// 선수 특성 슬롯 (PlayerTBL 의 tendency 열, PlayerData.tendency 의 길이 3)
public enum PlayerTendency
{
    Slot1 = 0,
    Slot2,
    Slot3,
    Max
}
