/*
 * Runs queued actions on background loops, one loop per action key. Enqueue looks up or creates
 * the key's queue while holding a shared lock, and then adds the action after releasing that lock.
 * The key's service thread calls ProcessQueue about every 25 ms. Each call takes at most one
 * action under the key's own lock, runs it and logs any exception. Before a result-returning
 * action is queued it is given a TaskCompletionSource, which HandleCommandWithResult later
 * completes with the returned value or the thrown exception.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Foundation.Core.BusinessLayer.Logger;

namespace Foundation.Core.BusinessLayer.Execution
{
    public class ActionExecutionManager : IActionExecutionManager
    {
        /// <summary>
        /// 2^16 = 65536 ms, about 65.5 seconds. ProcessQueue waits this long for a key's lock; if
        /// it cannot get the lock, that pass returns and the loop tries again on its next pass.
        /// </summary>
        public static readonly int TimeoutInMilliseconds = (int) Math.Pow(2, 16);
        
        /// <summary>
        /// Entries are only ever added, so every key that has been enqueued keeps its queue and
        /// loop. Keys are structs and are compared by their stored string, so a default key (null)
        /// and an explicit "General" key land in separate queues even though both read as
        /// "General".
        /// </summary>
        private readonly Dictionary<EnqueableActionKey, DedicatedServiceThreadInfrastructure>
            _dedicatedForCommandKey;

        /// <summary>
        /// Makes the check-then-create in Enqueue atomic, so two callers enqueueing a new key at
        /// the same time create only one queue and one service thread.
        /// </summary>
        private readonly object _overallExecutionLock = new object();

        public ActionExecutionManager()
        {
            _dedicatedForCommandKey = new Dictionary<EnqueableActionKey, DedicatedServiceThreadInfrastructure>();
        }

        /// <summary>
        /// Runs synchronously and returns as soon as the action has been queued, not after it has
        /// run.
        /// </summary>
        public void EnqueueAsync(IEnqueableAction enqueableAction)
        {
            Enqueue(enqueableAction);
        }

        public void Enqueue(IEnqueableAction enqueableCommand)
        {
            DedicatedServiceThreadInfrastructure dedicatedInfrastructure;
            Monitor.Enter(_overallExecutionLock);

            try
            {
                // A key's first action creates its infrastructure and starts its loop while the
                // lock is held.
                if (!_dedicatedForCommandKey.ContainsKey(enqueableCommand.Key))
                {
                    HandleDedicatedServiceThreadCreation(enqueableCommand.Key);
                }

                dedicatedInfrastructure = _dedicatedForCommandKey[enqueableCommand.Key];
            }
            finally
            {
                Monitor.Exit(_overallExecutionLock);
            }

            try
            {
                // Adding happens outside the shared lock, which the concurrent queue allows. A
                // failure here is logged and swallowed, so the caller is not told.
                dedicatedInfrastructure.Queue.Enqueue(enqueableCommand);
            }
            catch (Exception e)
            {
                Log.Exception(e, null, LogChannels.None);
            }
        }

        public Task<TReturned> EnqueueWithResultAsync<TReturned>(
            IEnqueableActionWithResult<TReturned> enqueableCommandWithResult)
        {
            // The source must be attached before queuing so the service thread can complete it.
            // The built action is a boxed struct behind an interface, so this assignment changes
            // the same object that is then queued.
            var taskCompletitionSource = new TaskCompletionSource<TReturned>();
            enqueableCommandWithResult.TaskCompletionSource = taskCompletitionSource;

            EnqueueAsync(enqueableCommandWithResult);

            return taskCompletitionSource.Task;
        }

        /// <summary>
        /// Must run under _overallExecutionLock. It creates a fresh lock object and an empty queue,
        /// then builds an Infinite service thread that calls ProcessQueue with a 25 ms pause. The
        /// ServiceThread constructor starts the loop itself, so the loop may already be running
        /// before the ServiceThread property is assigned.
        /// </summary>
        private void HandleDedicatedServiceThreadCreation(EnqueableActionKey enqueableActionKey)
        {
            _dedicatedForCommandKey[enqueableActionKey] = new DedicatedServiceThreadInfrastructure(new object(),
                new ConcurrentQueue<IEnqueableAction>());
            var dedicatedServiceThreadInfrastructure = _dedicatedForCommandKey[enqueableActionKey];

            var serviceThreadCreationArgs =
                new ServiceThreadCreationArgsBuilder()
                    .WithThreadType(ServiceThreadType.Infinite)
                    .WithMethodToBeExecuted(ProcessQueue)
                    .WithInfrastructure(dedicatedServiceThreadInfrastructure)
                    .WithLoopInterval(25)
                    .Build();
            dedicatedServiceThreadInfrastructure.ServiceThread = new ServiceThread(serviceThreadCreationArgs);
        }

        /// <summary>
        /// Handles at most one action per call. Ten queued actions for one key therefore take at
        /// least about 250 ms plus their own run time.
        /// </summary>
        private static void ProcessQueue(DedicatedServiceThreadInfrastructure dedicatedInfrastructure)
        {
            IEnqueableAction enqueableActionToExecute = null;

            if (!Monitor.TryEnter(dedicatedInfrastructure.LockObject,
                TimeoutInMilliseconds))
            {
                return;
            }

            try
            {
                var queue = dedicatedInfrastructure.Queue;
                if (!queue.Any())
                {
                    return;
                }

                if (!queue.TryDequeue(out enqueableActionToExecute))
                {
                    return;
                }

                if (enqueableActionToExecute == null)
                {
                    return;
                }

                // Result-returning actions are routed here first, so their plain Body is never
                // run.
                var withResult = enqueableActionToExecute as IEnqueableActionWithResult;
                if (withResult != null)
                {
                    HandleCommandWithResult(withResult);
                    return;
                }

                var actionBody = enqueableActionToExecute.Body;
                var methodBody = actionBody.MethodToBeInvoked;
                if (methodBody == null)
                {
                    return;
                }

                // This inner catch keeps a failing action from reaching the outer catch. Either
                // way the exception is logged and the loop goes on.
                try
                {
                    methodBody.Invoke();
                }
                catch (Exception e)
                {
                    Log.Exception(e, null, LogChannels.None);
                }
            }
            catch (Exception ex)
            {
                Log.Exception(ex, null, LogChannels.None);
            }
            finally
            {
                // Runs on every path out of the try, including the early returns, so the key's
                // lock is always released.
                Monitor.Exit(dedicatedInfrastructure.LockObject);
            }
        }

        /// <summary>
        /// Uses dynamic because the non-generic interface does not expose the typed members.
        /// BodydWithResult and TaskCompletionSource are resolved by name on the concrete type at
        /// run time. A null method throws on invocation, which faults the task through the catch.
        /// TrySet is used so that completing an already completed source does not throw.
        /// </summary>
        private static void HandleCommandWithResult(IEnqueableActionWithResult commandWithResult)
        {
            dynamic dynamicCommand = commandWithResult;
            try
            {
                var body = dynamicCommand.BodydWithResult;
                var method = body.MethodWithResult;
                var returnedValue = method();

                dynamic dynamicTaskCompletionSource = dynamicCommand.TaskCompletionSource;
                dynamicTaskCompletionSource.TrySetResult(returnedValue);
            }
            catch (Exception e)
            {
                Log.Exception(e, null, LogChannels.None);
                dynamic dynamicTaskCompletionSource = dynamicCommand.TaskCompletionSource;
                dynamicTaskCompletionSource.TrySetException(e);
            }
        }

        /// <summary>
        /// Returns only the actions still waiting in the queue; a key that has never been used
        /// gives 0.
        /// </summary>
        public int Count(EnqueableActionKey key)
        {
            if (!_dedicatedForCommandKey.ContainsKey(key))
            {
                return 0;
            }

            return _dedicatedForCommandKey[key].Queue.Count;
        }

        public int NumberOfCurrentlyUsedServiceThreads()
        {
            return _dedicatedForCommandKey.Count;
        }
    }

    /// <summary>
    /// Per-key state shared by the manager, which adds actions to the queue, and the service thread
    /// loop, which takes them out under LockObject.
    /// </summary>
    public class DedicatedServiceThreadInfrastructure
    {
        public DedicatedServiceThreadInfrastructure(object lockObject, ConcurrentQueue<IEnqueableAction> queue)
        {
            LockObject = lockObject;
            Queue = queue;
        }

        public object LockObject { get; private set; }
        public ServiceThread ServiceThread { get; set; }
        public ConcurrentQueue<IEnqueableAction> Queue { get; private set; }
    }
}
