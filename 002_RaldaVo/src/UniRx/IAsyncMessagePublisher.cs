using System;
namespace UniRx
{
    /// <summary>
    /// Provides a mechanism for publish asynchronous message.
    /// </summary>
    public interface IAsyncMessagePublisher
    {
        /// <summary>
        /// Publish message to receiver.
        /// </summary>
        IObservable<Unit> PublishAsync<T>(T message);
    }
}
