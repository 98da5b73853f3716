namespace Foundation.Core.BusinessLayer.Logger.Configuration
{
    /// <summary>
    /// How the entries of one log message type are shown: their colour and whether they are shown at all.
    /// </summary>
    public class LogEntryConfiguration
    {
        public LogEntryConfiguration(string type, string colorHex, bool enabled)
        {
            Type = type;
            ColorHex = colorHex;
            Enabled = enabled;
        }

        public string Type { get; }

        public string ColorHex { get; }

        public bool Enabled { get; }
    }
}
