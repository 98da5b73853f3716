/*
 * Starts a background loop chosen by thread type. For Infinite, ThreadMain runs on the thread pool
 * and repeatedly calls the given method with the infrastructure, pausing for the loop interval
 * after each call; for None, nothing happens. The constructor does the start-up, so creating the
 * object is enough to start the loop.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Foundation.Core.BusinessLayer.Logger;

namespace Foundation.Core.BusinessLayer.Execution
{
    public class ServiceThread
    {
        private readonly Dictionary<ServiceThreadType, Action<ServiceThreadCreationArgs>> _initForThreadType;

        public ServiceThread(ServiceThreadCreationArgs creationArgs)
        {
            // A type missing from this map starts nothing and logs nothing.
            _initForThreadType = new Dictionary<ServiceThreadType, Action<ServiceThreadCreationArgs>>()
            {
                {ServiceThreadType.None, OnNoThreadTypeToInitialize},
                {ServiceThreadType.Infinite, OnInfiniteTypeToInitialize}
            };

            var type = creationArgs.ThreadType;
            if (!_initForThreadType.ContainsKey(type))
            {
                return;
            }

            _initForThreadType[type].Invoke(creationArgs);
        }

        private void OnNoThreadTypeToInitialize(ServiceThreadCreationArgs args)
        {
        }

        private void OnInfiniteTypeToInitialize(ServiceThreadCreationArgs args)
        {
            // Fire-and-forget. The loop holds a pool thread for as long as the process runs.
            Task.Run(() => ThreadMain(args));

            Log.Message($"Service thread created for: {args}", LogChannels.None);
        }

        private static void ThreadMain(ServiceThreadCreationArgs creationArgs)
        {
            var interval = creationArgs.ThreadLoopInterval;
            var actionToPerform = creationArgs.ToBeExecutedInThread;
            var infrastructure = creationArgs.DedicatedServiceThreadInfrastructure;
            if (actionToPerform == null)
            {
                return;
            }

            // The loop never exits. If the action throws, the Delay is skipped, so the next call
            // follows immediately.
            while (true)
            {
                try
                {
                    actionToPerform(infrastructure);
                    Task.Delay(interval).Wait();
                }
                catch (Exception e)
                {
                    Log.Exception(e, null, LogChannels.None);
                }
            }
        }
    }
}
