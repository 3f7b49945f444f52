// 아이템 보관함 분류 (ItemTBL 의 storageCategory 열). 그 밖의 값은 테이블의 숫자 그대로 쓴다.
public enum ItemStorageCategory
{
    None = 0,
}
