using System;

namespace UniRx
{
    /// <summary>Provides a mechanism for receiving push-based notifications.</summary>
    /// <typeparam name="T">The object that provides notification information.</typeparam>
    public interface IObserver<T>
    {
        /// <summary> Notifies the observer that the provider has finished sending push-based notifications.</summary>
        void OnCompleted();

        /// <summary>Notifies the observer that the provider has experienced an error condition.</summary>
        void OnError(Exception error);

        /// <summary> Provides the observer with new data.</summary>
        void OnNext(T value);
    }
}
