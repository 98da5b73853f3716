using Foundation.Core.BusinessLayer.Logger;
using System.Collections.Generic;
using System.Linq;

namespace Foundation.Core.BusinessLayer.HiCommands
{
    public class HiCommandExecutionManager : IHiCommandExecutionManager
    {
        private readonly IHiChannelManager _hiChannelManager;

        /// <summary>
        /// Each registration assigns a new list instead of adding to the current one. A caller
        /// already enumerating keeps the earlier snapshot.
        /// </summary>
        public IEnumerable<IHiCommandExecution> HiCommandExecutions { get; private set; }

        public HiCommandExecutionManager(IHiChannelManager hiChannelManager)
        {
            _hiChannelManager = hiChannelManager;
            HiCommandExecutions = new List<IHiCommandExecution>();
        }

        public void RegisterHiCommandExecution(IHiCommandExecution hiCommandExecution)
        {
            if (HiCommandExecutions.Contains(hiCommandExecution))
            {
                return;
            }
            var executions = HiCommandExecutions.ToList();
            executions.Add(hiCommandExecution);
            HiCommandExecutions = executions;
            Log.Message($"Registered CommandExecution for channel {hiCommandExecution.SupportedChannel}", "", LogChannels.None);
        }

        /// <summary>
        /// A forced channel skips the CanExecuteHiCommands check. When no prioritized channel
        /// matches, the final lookup runs with a null channel.
        /// </summary>
        public IHiCommandExecution ResolveHiCommandExecution(HiCommandArgs<object> hiCommandArgs, Channel channel = null)
        {
            // If no specified channel for HiCommand is given, we try to get the highest available channel for availability
            if (channel == null)
            {
                foreach (var availableChannel in _hiChannelManager.GetPrioritizedAvailableChannels())
                {
                    // SingleOrDefault throws if more than one registered execution matches the
                    // same channel.
                    var targetExecution = HiCommandExecutions.SingleOrDefault(x => x.SupportedChannel.Equals(availableChannel) && x.CanExecuteHiCommands(hiCommandArgs));

                    // If an execution has been found supporting the current channel, this one should be used, returning this one
                    if (targetExecution != null)
                    {
                        return targetExecution;
                    }
                }
            }

            // Otherwise, we try to fetch the execution for the given channel
            return HiCommandExecutions.SingleOrDefault(x => x.SupportedChannel.Equals(channel));
        }
    }
}
