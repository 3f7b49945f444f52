using System;
namespace UniRx
{
    /// <summary>Notifies the provider that an observer is to receive push-based notifications.</summary>
    /// <typeparam name="T">The object that provides notification information.</typeparam>
    public interface IObservable<T>
    {
        /// <summary>
        /// Notifies the provider that an observer is to receive push-based notifications.
        /// </summary>
        IDisposable Subscribe(IObserver<T> observer);
    }
}
