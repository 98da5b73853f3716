/*
 * Callback that receives a processed ICommand together with the CommandProcessingStatus it ended
 * with.
 */
using Foundation.Core.BusinessLayer.Commands;

namespace Foundation.Core.BusinessLayer.CommandProcessor
{
    public interface ICommandProcessorCallback
    {
        void CommandProcessed(CommandProcessingStatus commandProcessingStatus, ICommand command);
    }
}
