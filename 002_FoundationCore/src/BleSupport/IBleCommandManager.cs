/*
 * Contract that executes one ICommand asynchronously and completes with a bool.
 */
using System.Threading.Tasks;

using Foundation.Core.BusinessLayer.Commands;

namespace Foundation.Core.BusinessLayer.BleSupport
{
    public interface IBleCommandManager
    {
        Task<bool> ExecuteCommand(ICommand command);
    }
}
