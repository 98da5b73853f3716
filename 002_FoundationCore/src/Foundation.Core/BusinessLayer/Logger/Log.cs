/*
 * Routes each log call to up to four sinks through one static Log instance. Initialize must run
 * first, and the sink properties are set afterwards. While Instance is null every call is dropped,
 * and a null sink is skipped. Write builds the text once, then Selects checks, sink by sink,
 * whether the channels requested by the message, limited to the initialized ones, include that
 * sink.
 */
namespace Foundation.Core.BusinessLayer.Logger
{
    using System;

    /// <summary>
    /// Static logging facade. Writes each message to the sinks selected by the channels it was initialized with:
    /// console and file through <see cref="Logger"/>, <see cref="Output"/>, and the <see cref="AppCenterTracker"/>.
    /// </summary>
    public class Log
    {
        /// <summary>
        /// Used when a message gives no tag; only the console and file sinks receive the tag.
        /// </summary>
        private const string DefaultTag = "Foundation";

        private Log(LogChannels channels)
        {
            Channels = channels;
        }

        public static Log Instance { get; private set; }

        public LogChannels Channels { get; }

        public ILogger Logger { get; set; }

        public IOutput Output { get; set; }

        public IAppCenterTracker AppCenterTracker { get; set; }

        /// <summary>
        /// Replaces any earlier instance, so sinks attached to it are lost and must be set again.
        /// </summary>
        public static void Initialize(LogChannels logChannels)
        {
            Instance = new Log(logChannels);
        }

        public static void Message(string message, LogChannels channels = LogChannels.None)
        {
            Write(LogMessageType.Log, message, null, null, channels);
        }

        public static void Message(string message, string header, LogChannels channels = LogChannels.None)
        {
            Write(LogMessageType.Log, message, header, null, channels);
        }

        public static void Message(string message, string header, string tag, LogChannels channels = LogChannels.None)
        {
            Write(LogMessageType.Log, message, header, tag, channels);
        }

        public static void Warning(string message, string header = null, LogChannels channels = LogChannels.None)
        {
            Write(LogMessageType.Warning, message, header, null, channels);
        }

        public static void Error(string message, string header = null, LogChannels channels = LogChannels.None)
        {
            Write(LogMessageType.Error, message, header, null, channels);
        }

        /// <summary>
        /// A null exception still writes a message, with empty text: header "Net" gives "Net: ". A
        /// non-null exception also goes to AppCenter as a handled exception, because Write skips
        /// Exception-type messages for AppCenter events.
        /// </summary>
        public static void Exception(Exception exception, string header = null, LogChannels channels = LogChannels.None)
        {
            Write(LogMessageType.Exception, exception?.ToString(), header, null, channels);
            var log = Instance;
            if (exception != null && log?.AppCenterTracker != null && log.Selects(channels, LogChannels.AppCenter))
            {
                log.AppCenterTracker.TrackHandledException(exception);
            }
        }

        private static void Write(LogMessageType type, string message, string header, string tag, LogChannels channels)
        {
            var log = Instance;
            if (log == null)
            {
                return;
            }

            // For example, type Error, header "Net" and message "timeout" give the content "Net:
            // timeout" for Output and the text "[Error] Net: timeout" for the console and file
            // sinks.
            var content = string.IsNullOrEmpty(header) ? message : $"{header}: {message}";
            var logMessage = new LogMessage { Type = type, Content = content };
            var logTag = string.IsNullOrEmpty(tag) ? DefaultTag : tag;
            var text = $"[{type}] {content}";

            if (log.Logger != null && log.Selects(channels, LogChannels.Console))
            {
                log.Logger.ConsoleLog?.Log(logTag, text);
            }

            if (log.Logger != null && log.Selects(channels, LogChannels.File))
            {
                log.Logger.FileLog?.Log(logTag, text);
            }

            if (log.Output != null && log.Selects(channels, LogChannels.Output))
            {
                log.Output.Write(logMessage);
            }

            // Log and Exception messages are never sent as AppCenter events; exceptions reach
            // AppCenter only through TrackHandledException in Exception.
            if (log.AppCenterTracker != null && type != LogMessageType.Log && type != LogMessageType.Exception && log.Selects(channels, LogChannels.AppCenter))
            {
                log.AppCenterTracker.TrackEventFromLogMessage(logMessage);
            }
        }

        private bool Selects(LogChannels requested, LogChannels channel)
        {
            // None means all initialized channels; otherwise only the overlap counts. For example,
            // if the log was initialized with Console|File (3), a request for File|Output (6)
            // leaves File (2), so the file sink writes and Output does not. A request wholly
            // outside the initialized set writes nowhere.
            var active = requested == LogChannels.None ? Channels : requested & Channels;
            return (active & channel) == channel;
        }
    }
}
