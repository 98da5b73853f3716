/*
 * Creates ITask instances through replaceable factory delegates and records every task made by the
 * default delegates so they can all be waited on later. The task list and both delegates live in
 * Storer, and each public entry point first calls InitializeStorer so that missing entries get
 * their defaults. The default delegates route through CreateAndSetupTask, which wraps the caller's
 * action so it runs inside a new operation context and adds the unstarted task to the list.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Foundation.Core.Execution;
using Foundation.Core.Storage;

namespace Foundation.Core.Async
{
    public static class TaskFactory
    {
        #region Static Fields
        
        private static readonly ThreadLocalStorer Storer = new ThreadLocalStorer("_taskFactory_");
        
        private static readonly Func<Action, ITask> _defaultActionToCreateTask = act =>
            CreateAndSetupTask(act, action => new Task(action));
        
        private static readonly Func<Action, CancellationToken, ITask> _defaultActionToCreateTaskWithCancellationToken = (act, cancellationToken) =>
            CreateAndSetupTask(act, action => new Task(action, cancellationToken));

        #endregion

        #region Properties

        /// <summary>
        /// Each of these properties reads and writes one Storer entry through its own type
        /// argument, which keeps them apart.
        /// </summary>
        private static IList<ITask> TasksCreated
        {
            get { return Storer.Retrieve<IList<ITask>>(); }
            set { Storer.Store(value); }
        }
        internal static Func<Action, CancellationToken, ITask> DefaultActionToCreateTaskWithCancellationToken
        {
            get { return Storer.Retrieve<Func<Action, CancellationToken, ITask>>(); }
            set { Storer.Store(value); }
        }
        internal static Func<Action, ITask> DefaultActionToCreateTask
        {
            get { return Storer.Retrieve<Func<Action, ITask>>(); }
            set { Storer.Store(value); }
        }

        #endregion

        #region Methods
        
        public static void RestoreDefaultActionToCreateTask()
        {
            DefaultActionToCreateTask = _defaultActionToCreateTask;
        }

        public static void RestoreDefaultActionToCreateTaskWithCancellationToken()
        {
            DefaultActionToCreateTaskWithCancellationToken = _defaultActionToCreateTaskWithCancellationToken;
        }

        public static ITask CreateTask(Action action, CancellationToken cancellationToken)
        {
           InitializeStorer();
            return DefaultActionToCreateTaskWithCancellationToken(action, cancellationToken);
        }

        public static ITask CreateTask(Action action)
        {
            InitializeStorer();
            return DefaultActionToCreateTask(action);
        }
        
        /// <summary>
        /// Waits on recorded tasks one after another in creation order. A task that was created but
        /// never started keeps this call blocked. Tasks made by a replacement delegate that
        /// bypasses CreateAndSetupTask are not in the list and are not waited on.
        /// </summary>
        public static void WaitAllTasksCreated()
        {
            InitializeStorer();
            foreach(var task in TasksCreated)
            {
                task.Wait();
            }
        }

        /// <summary>
        /// The wrapper, not actionToExecute, becomes the task body, so the using block disposes the
        /// operation context started on a fresh ThreadStorer even when the action throws.
        /// </summary>
        private static ITask CreateAndSetupTask(Action actionToExecute, Func<Action, ITask> taskCreator)
        {
            var task = taskCreator(() =>
                {
                    using (OperationContext.Start(new ThreadStorer()))
                    {
                        actionToExecute();
                    }                    
                });
            TasksCreated.Add(task);
            return task;
        }

        private static void InitializeStorer()
        {
            if (TasksCreated == null)
            {
                TasksCreated = new List<ITask>();
            }
            if (DefaultActionToCreateTask == null)
            {
                DefaultActionToCreateTask = _defaultActionToCreateTask;
            }
            if (DefaultActionToCreateTaskWithCancellationToken == null)
            {
                DefaultActionToCreateTaskWithCancellationToken = _defaultActionToCreateTaskWithCancellationToken;
            }
        }

        #endregion             
    }
}
