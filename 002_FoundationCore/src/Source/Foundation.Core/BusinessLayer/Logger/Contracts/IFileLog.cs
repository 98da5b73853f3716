namespace Foundation.Core.BusinessLayer.Logger
{
    /// <summary>
    /// Logging termination File Log interface.
    /// </summary>
    public interface IFileLog
    {
        /// <summary>
        /// Initialize File Logger.
        /// </summary>
        /// <param name="isAlphaBuild">Alpha Build or not.</param>
        /// <param name="logFilePath">Log file path.</param>
        void InitializeFileLogger(bool isAlphaBuild, string logFilePath = null);

        /// <summary>
        /// This method prints and save log messages in file.
        /// </summary>
        /// <param name="logTag">Log Tag.</param>
        /// <param name="logMessage">Log Message.</param>
        void Log(string logTag, string logMessage);

        /// <summary>
        /// This method return the saved log messages in file.
        /// </summary>
        /// <returns></returns>
        string GetFileLogs();

        /// <summary>
        /// This method clear the saved log messages in file.
        /// </summary>
        /// <returns></returns>
        bool ClearFileLogs();
    }
}
