/*
 * Wraps a System.Threading.Tasks.Task behind ITask and tracks its state in two flags. Both
 * constructors create the inner task without starting it. They register a continuation that clears
 * IsStarted and sets IsCompleted once the task ends, whether it finished, faulted or was
 * cancelled. Start runs the inner task and then raises IsStarted, and Wait blocks on it.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Foundation.Core.Async
{
    internal class Task : ITask
    {
        #region Fields

        private global::System.Threading.Tasks.Task _task;

        #endregion

        #region Attributes

        public bool IsStarted { get; private set; }
        public bool IsCompleted { get; private set; }

        #endregion

        #region Constructors

        public Task(Action action, CancellationToken cancellationToken)
        {
            _task = new global::System.Threading.Tasks.Task(action, cancellationToken);
            InitializeTask();
        }

        public Task(Action action)
        {
            _task = new global::System.Threading.Tasks.Task(action);
            InitializeTask();
        }        

        #endregion

        #region Methods        

        private void InitializeTask()
        {
            _task.ContinueWith((task) =>
                {
                    IsStarted = false;
                    IsCompleted = true;
                });
        }
        public void Start()
        {
            _task.Start();
            IsStarted = true;
        }

        public void Wait()
        {
            _task.Wait();
        }

        public void Wait(TimeSpan timeout)
        {
            _task.Wait(timeout);
        }

        /// <summary>
        /// Returns this wrapper, not a task for the continuation, so chained calls all attach to
        /// the original task and may run in any order relative to each other.
        /// </summary>
        public ITask ContinueWith(Action continueWith)
        {
            if (continueWith == null)
            {
                throw new ArgumentNullException("action");
            }
            Action<global::System.Threading.Tasks.Task> action = (task) => continueWith();
            _task.ContinueWith(action);
            return this;
        }            

        #endregion
    }
}
