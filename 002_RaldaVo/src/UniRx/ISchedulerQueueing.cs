/*
 * Queues an action together with its state value, tied to an ICancelable; it returns nothing.
 */
using System;

namespace UniRx
{
    public interface ISchedulerQueueing
    {
        void ScheduleQueueing<T>(ICancelable cancel, T state, Action<T> action);
    }
}
