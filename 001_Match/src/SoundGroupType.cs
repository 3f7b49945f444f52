/// <summary>
/// Sound groups numbered from 1, not 0; Max is 5, one past Commentary.
/// </summary>
public enum SoundGroupType
{
    BGM = 1,                        // 1
    Effect = 2,                     // 2
    Cheer = 3,                      // 3
    Commentary = 4,                 // 4

    Max = 5,                        // 5
};
