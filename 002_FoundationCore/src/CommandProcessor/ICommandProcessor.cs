/*
 * Contract that accepts an ICommand for processing and returns nothing directly.
 */
using Foundation.Core.BusinessLayer.Commands;

namespace Foundation.Core.BusinessLayer.CommandProcessor
{
    public interface ICommandProcessor
    {
        void Process(ICommand command);
    }
}
