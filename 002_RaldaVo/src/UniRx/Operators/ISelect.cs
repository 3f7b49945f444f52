/*
 * An internal interface that builds a new IObservable<TR> from a Func<TR,bool> predicate.
 */
using System;

namespace UniRx.Operators
{
    internal interface ISelect<TR>
    {
        IObservable<TR> CombinePredicate(Func<TR, bool> predicate);
    }
}
