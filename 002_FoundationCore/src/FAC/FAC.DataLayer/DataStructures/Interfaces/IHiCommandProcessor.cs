namespace Foundation.Core.BusinessLayer.HiCommands
{
    using System.Threading.Tasks;

    /// <summary>
    /// Asynchronous; callers await the returned Task to see completion or failure.
    /// </summary>
    public interface IHiCommandProcessor
    {
        /// <summary>
        /// Process the HiCommand based on the chosen one from the prioritized channel availability
        /// and execution of the command on its respective available channel.
        /// </summary>
        /// <param name="hiCommandArgs">The command to be executed.</param>
        Task ProcessHiCommand(HiCommandArgs<object> hiCommandArgs);
    }
}
