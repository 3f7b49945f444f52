/*
 * Receives progress values through its single Report method.
 */
using System;

namespace UniRx
{
    public interface IProgress<T>
    {
        void Report(T value);
    }
}
