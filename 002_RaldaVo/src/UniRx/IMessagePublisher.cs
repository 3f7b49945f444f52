namespace UniRx
{
    /// <summary>Publishes messages to receivers.</summary>
    public interface IMessagePublisher
    {
        /// <summary>
        /// Publish the message.
        /// </summary>
        void Publish<T>(T message);
    }
}
