/*
 * Scheduler contract: the current time as a DateTimeOffset, and running an action now or after a
 * delay, each returning an IDisposable.
 */
using System;

namespace UniRx
{
    public interface IScheduler
    {
        DateTimeOffset Now { get; }
        IDisposable Schedule(Action action);
        IDisposable Schedule(TimeSpan dueTime, Action action);
    }
}
