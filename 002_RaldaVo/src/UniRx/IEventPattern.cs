/*
 * A read-only pair of an event's sender and its arguments, each with its own type.
 */
using System;

namespace UniRx
{
    public interface IEventPattern<TSender, TEventArgs>
    {
        TSender Sender { get; }
        TEventArgs EventArgs { get; }
    }
}
