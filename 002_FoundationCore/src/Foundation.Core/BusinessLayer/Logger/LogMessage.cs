/*
 * A timestamped log entry with a type and text, printed as time, type and content.
 */
namespace Foundation.Core.BusinessLayer.Logger
{
    using System;

    public class LogMessage
    {
        /// <summary>
        /// Local time, taken when the object is created rather than when it is written.
        /// </summary>
        public DateTime Timestamp { get; set; } = DateTime.Now;

        public LogMessageType Type { get; set; } = LogMessageType.Log;

        public string Content { get; set; }

        public static explicit operator LogMessage(string content)
        {
            return new LogMessage { Content = content };
        }

        public static LogMessageType LogMessageTypeFromString(string type)
        {
            // Case-sensitive; null or unknown text gives None, while a numeric string such as "3"
            // parses to Error.
            return Enum.TryParse(type, out LogMessageType result) ? result : LogMessageType.None;
        }

        public override string ToString()
        {
            return $"{Timestamp:yyyy-MM-dd HH:mm:ss.fff} [{Type}] {Content}";
        }
    }
}
