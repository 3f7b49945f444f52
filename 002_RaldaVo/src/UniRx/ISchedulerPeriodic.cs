/*
 * Schedules an action with a TimeSpan period and returns an IDisposable.
 */
using System;

namespace UniRx
{
    public interface ISchedulerPeriodic
    {        
        IDisposable SchedulePeriodic(TimeSpan period, Action action);
    }
}
