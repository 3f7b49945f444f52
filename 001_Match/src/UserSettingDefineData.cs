public enum UserSettingDefineData
{
    NameCharacterCountMin,

    NameCharacterCountMax,

    NameChangeLimit,

    NameChangeFreeCount,

    NameChangeNeedType,

    NameChangeNeedValue,

    UserBasicGold,

    UserBasicCash,

    UserBasicMileage,

    CommonUserExpEffectSkip,    //공용 경험치 연출 스킵하기 연출 기존 1 -> 0.2초정도로

    CommonUserExpEffectTimer,   //공용 경험치 연출 스킵하기 가능 시전 기존 1.5 -> 1초정도로


    Max
}
