namespace Foundation.Core.BusinessLayer.Logger
{
    /// <summary>
    /// Logging termination Console Log interface.
    /// </summary>
    public interface IConsoleLog
    {
        /// <summary>
        /// Initialize Logger
        /// </summary>
        /// <param name="isAlphaBuild"></param>
        void InitializeLogger(bool isAlphaBuild);

        /// <summary>
        /// This method prints log messages on console.
        /// </summary>
        /// <param name="logTag">Log Tag.</param>
        /// <param name="logMessage">Log Message.</param>
        void Log(string logTag, string logMessage);
    }
}
