// 선수 카드 획득 연출 종류 (PlayerCardEffectTBL 의 effectType 열)
public enum PlayerCardEffectType
{
    None = 0,
    NORMA_EFFECT = 1,
    SPECIAL_EFFECT = 2,
}
