/*
 * Passes every command it receives to the injected CommandQueue. That queue does all ordering,
 * merging and sending, and this class keeps no state besides it.
 */
using Foundation.Core.BusinessLayer.AcousticSupport;
using Foundation.Core.BusinessLayer.BleSupport;
using Foundation.Core.BusinessLayer.Commands;
using Foundation.Core.BusinessLayer.Configuration;
using Foundation.Core.BusinessLayer.DBManager;
using Foundation.Core.BusinessLayer.Logger;

namespace Foundation.Core.BusinessLayer.CommandProcessor
{
    public class CommandProcessor : ICommandProcessor
    {
        private readonly CommandQueue _commandQueue;

        public CommandProcessor(CommandQueue commandQueue)
        {
            _commandQueue = commandQueue;
        }

        public void Process(ICommand command)
        {
            _commandQueue.Enqueue(command);
        }
    }
}
