/*
 * Carries what ServiceThread needs to start a loop: the thread type, the method called on each
 * pass, the infrastructure handed to that method and the pause between passes in milliseconds. The
 * builder gathers these fluently, and Build passes them all to the constructor.
 */
using System;

namespace Foundation.Core.BusinessLayer.Execution
{
    public struct ServiceThreadCreationArgs
    {
        /// <summary>
        /// The 100 ms default applies only when this constructor is called directly. The builder
        /// always passes its own _interval, which stays 0 if WithLoopInterval is never called, and
        /// that gives Task.Delay(0), so passes follow one another without a pause.
        /// </summary>
        public ServiceThreadCreationArgs(ServiceThreadType threadType, Action<DedicatedServiceThreadInfrastructure> toBeExecutedInThread,
            DedicatedServiceThreadInfrastructure dedicatedServiceThreadInfrastructure, int threadLoopInterval = 100) : this()
        {
            ThreadType = threadType;
            ToBeExecutedInThread = toBeExecutedInThread;
            ThreadLoopInterval = threadLoopInterval;
            DedicatedServiceThreadInfrastructure = dedicatedServiceThreadInfrastructure;
        }

        public ServiceThreadType ThreadType { get; private set; }
        public Action<DedicatedServiceThreadInfrastructure> ToBeExecutedInThread { get; private set; }
        public int ThreadLoopInterval { get; private set; }
        /// <summary>
        /// Unlike the other properties this one has a public setter, so it can be changed after
        /// construction.
        /// </summary>
        public DedicatedServiceThreadInfrastructure DedicatedServiceThreadInfrastructure { get; set; }

        /// <summary>
        /// Leaves out the method and the infrastructure; this text appears in the log message
        /// written when the loop starts.
        /// </summary>
        public override string ToString()
        {
            return $"{nameof(ThreadType)}: {ThreadType}, {nameof(ThreadLoopInterval)}: {ThreadLoopInterval}";
        }
    }

    public class ServiceThreadCreationArgsBuilder
    {
        private ServiceThreadType _serviceThreadType;
        private Action<DedicatedServiceThreadInfrastructure> _toBeExecuted;
        private int _interval;
        private DedicatedServiceThreadInfrastructure _dedicatedServiceThreadInfrastructure;

        public ServiceThreadCreationArgs Build()
        {
            return new ServiceThreadCreationArgs(_serviceThreadType, _toBeExecuted,
                _dedicatedServiceThreadInfrastructure, _interval);
        }

        public ServiceThreadCreationArgsBuilder WithThreadType(ServiceThreadType type)
        {
            _serviceThreadType = type;
            return this;
        }

        public ServiceThreadCreationArgsBuilder WithMethodToBeExecuted(Action<DedicatedServiceThreadInfrastructure> toBeExecuted)
        {
            _toBeExecuted = toBeExecuted;
            return this;
        }

        /// <summary>
        /// In milliseconds; ActionExecutionManager passes 25.
        /// </summary>
        public ServiceThreadCreationArgsBuilder WithLoopInterval(int interval)
        {
            _interval = interval;
            return this;
        }

        public ServiceThreadCreationArgsBuilder WithInfrastructure(
            DedicatedServiceThreadInfrastructure dedicatedInfrastructure)
        {
            _dedicatedServiceThreadInfrastructure = dedicatedInfrastructure;
            return this;
        }
    }
}
