/*
 * Contract that takes one ICommand to execute and hands no result back to the caller.
 */
using Foundation.Core.BusinessLayer.Commands;

namespace Foundation.Core.BusinessLayer.AcousticSupport
{
    public interface IAcousticCommandManager
    {
        void ExecuteCommand(ICommand command);
    }
}
