/*
 * Names the three observer callbacks a notification can carry: next value, error and completion.
 */
namespace UniRx
{
    public enum NotificationKind
    {
        OnNext,
        OnError,
        OnCompleted
    }
}
