namespace Foundation.Core.BusinessLayer.Logger
{
    /// <summary>
    /// ConsoleLog and FileLog expose each output directly, so callers can initialize them and read
    /// back or clear the saved file logs.
    /// </summary>
    public interface ILogger
    {
        /// <summary>
        /// Console Log termination.
        /// </summary>
        IConsoleLog ConsoleLog { get; }

        /// <summary>
        /// File Log termination.
        /// </summary>
        IFileLog FileLog { get; }

        /// <summary>
        /// Prints message on Log termination.
        /// </summary>
        /// <param name="logTag">Log Tag.</param>
        /// <param name="logMessage">Log Message.</param>
        void Log(string logTag, string logMessage);

        /// <summary>
        /// Prints message in file.
        /// </summary>
        /// <param name="logTag">Log Tag.</param>
        /// <param name="logMessage">Log Message.</param>
        void File(string logTag, string logMessage);   
    }
}
