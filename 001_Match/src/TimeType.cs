public enum TimeType
{
    Day = 0,        // 낮
    Sunset,          // 노을
    Night,          // 밤 enum overflow방지
    Max
}
