/*
 * An observable that reports whether subscribing must happen on the current thread.
 */
using System;

namespace UniRx
{
    public interface IOptimizedObservable<T> : IObservable<T>
    {
        bool IsRequiredSubscribeOnCurrentThread();
    }
}
