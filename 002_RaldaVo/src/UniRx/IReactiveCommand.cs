/*
 * An observable command with a reactive CanExecute flag. Execute takes a parameter and returns
 * bool.
 */
using System;

namespace UniRx
{
    public interface IReactiveCommand<T> : IObservable<T>
    {
        IReadOnlyReactiveProperty<bool> CanExecute { get; }
        bool Execute(T parameter);
    }
}
