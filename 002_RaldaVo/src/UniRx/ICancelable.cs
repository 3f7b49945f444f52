/*
 * An IDisposable that also reports whether it has been disposed.
 */
using System;

namespace UniRx
{
    public interface ICancelable : IDisposable
    {
        bool IsDisposed { get; }
    }
}
