// 아이템 효과 종류 (ItemTBL 의 itemEffectType 열). 그 밖의 값은 테이블의 숫자 그대로 쓴다.
public enum ItemEffectType
{
    None = 0,
}
