/*
 * Holds registered IHiCommandExecution instances and resolves one for a command; the channel
 * argument is optional and defaults to null.
 */
namespace Foundation.Core.BusinessLayer.HiCommands
{
    using System.Collections.Generic;

    public interface IHiCommandExecutionManager
    {
        IEnumerable<IHiCommandExecution> HiCommandExecutions { get; }

        void RegisterHiCommandExecution(IHiCommandExecution hiCommandExecution);

        IHiCommandExecution ResolveHiCommandExecution(HiCommandArgs<object> hiCommandArgs, Channel channel = null);
    }
}
