/*
 * Executor that names its SupportedChannel, tells whether it can run a given command, and runs it
 * asynchronously.
 */
namespace Foundation.Core.BusinessLayer.HiCommands
{
    using System.Threading.Tasks;

    public interface IHiCommandExecution
    {
        Channel SupportedChannel { get; }

        bool CanExecuteHiCommands(HiCommandArgs<object> hiCommandArgs);

        Task ExecuteHiCommandAsync(HiCommandArgs<object> hiCommandArgs);
    }
}
