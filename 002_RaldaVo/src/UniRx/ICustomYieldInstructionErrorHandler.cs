/*
 * Internal error state for a yield instruction: the captured exception, a rethrow flag, and
 * methods that force rethrow off or on.
 */
using System;

namespace UniRx
{
    internal interface ICustomYieldInstructionErrorHandler
    {
        bool HasError { get; }
        Exception Error { get; }
        bool IsReThrowOnError { get; }

        void ForceDisableRethrowOnError();
        void ForceEnableRethrowOnError();
    }
}
