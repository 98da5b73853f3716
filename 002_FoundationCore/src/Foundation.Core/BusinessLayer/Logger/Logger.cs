/*
 * Routes log calls to two sinks. Log writes only to the console log, while File writes the same
 * tag and message to the console log and then to the file log.
 */
using System.IO;

namespace Foundation.Core.BusinessLayer.Logger
{
    public class Logger : ILogger
    {
        private readonly IConsoleLog _consoleLog;
        private readonly IFileLog _fileLog;

        public Logger(IConsoleLog consoleLog, IFileLog fileLog)
        {
            _consoleLog = consoleLog;
            _fileLog = fileLog;
        }

        public void Log(string logTag, string logMessage)
        {
            _consoleLog.Log(logTag, logMessage);
        }

        public void File(string logTag, string logMessage)
        {
            _consoleLog.Log(logTag, logMessage);
            _fileLog.Log(logTag, logMessage);
        }

        /// <summary>
        /// Exposes the injected sinks so callers can write to one of them directly.
        /// </summary>
        public IConsoleLog ConsoleLog
        {
            get
            {
                return _consoleLog;
            }
        }

        public IFileLog FileLog
        {
            get
            {
                return _fileLog;
            }
        }
    }
}
