using System;
namespace UniRx
{
    /// <summary>
    /// Provides a mechanism for receiving push-based asynchronous notification.
    /// </summary>
    public interface IAsyncMessageReceiver
    {
        /// <summary>
        /// Register asynchronous action as message receiver.
        /// </summary>
        IDisposable Subscribe<T>(Func<T, IObservable<Unit>> asyncMessageReceiver);
    }
}
