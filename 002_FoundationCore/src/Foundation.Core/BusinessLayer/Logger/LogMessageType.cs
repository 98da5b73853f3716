/*
 * The kinds of log message; None is what LogMessageTypeFromString returns for text it cannot
 * parse.
 */
namespace Foundation.Core.BusinessLayer.Logger
{
    public enum LogMessageType
    {
        None,
        Log,
        CriticalError,
        Error,
        Warning,
        Exception,
        TestAutomation
    }
}
