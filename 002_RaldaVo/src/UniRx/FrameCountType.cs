/*
 * Selects which Unity loop frames are counted: Update, FixedUpdate or end of frame.
 */
namespace UniRx
{
    public enum FrameCountType
    {
        Update, FixedUpdate, EndOfFrame
    }
}
