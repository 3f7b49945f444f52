using System;
namespace UniRx
{
    /// <summary>
    /// Provides a mechanism for receiving push-based notification.
    /// </summary>
    public interface IMessageReceiver
    {
        /// <summary>
        /// Create sequence of specified message.
        /// </summary>
        IObservable<T> Receive<T>();
    }
}
