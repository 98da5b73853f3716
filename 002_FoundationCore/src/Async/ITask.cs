/*
 * Describes a task that is started explicitly, can be waited on with or without a timeout, and
 * accepts chained continuations.
 */
using System;

namespace Foundation.Core.Async
{
    public interface ITask
    {
        bool IsCompleted { get; }

        bool IsStarted { get; }
        void Start();
        void Wait();
        void Wait(TimeSpan timeout);
        ITask ContinueWith(Action continueWith);
    }
}
