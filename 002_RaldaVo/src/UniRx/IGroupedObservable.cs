/*
 * An observable of elements that also carries its group's shared key.
 */
using System;

namespace UniRx
{
    public interface IGroupedObservable<TKey, TElement> : IObservable<TElement>
    {
        TKey Key { get; }
    }
}
