namespace Foundation.Core.BusinessLayer.Logger
{
    using System;

    /// <summary>
    /// The sinks a log message is written to. <see cref="None"/> on a message means: the channels the log was initialized with.
    /// </summary>
    [Flags]
    public enum LogChannels
    {
        None = 0,
        Console = 1,
        File = 2,
        Output = 4,
        AppCenter = 8
    }
}
