/*
 * Schedules a long-running action that receives an ICancelable exposing IsDisposed.
 */
using System;

namespace UniRx
{
    public interface ISchedulerLongRunning
    {
        IDisposable ScheduleLongRunning(Action<ICancelable> action);
    }
}
