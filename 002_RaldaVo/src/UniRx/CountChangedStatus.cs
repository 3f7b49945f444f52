/*
 * Names four count-change statuses: Increment, Decrement, Empty and Max, numbered 0 to 3 by
 * default.
 */
namespace UniRx
{
    public enum CountChangedStatus
    {
        Increment, Decrement, Empty, Max
    }
}
