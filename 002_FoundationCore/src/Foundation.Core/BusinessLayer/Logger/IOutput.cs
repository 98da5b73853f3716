namespace Foundation.Core.BusinessLayer.Logger
{
    /// <summary>
    /// Output termination of the log: receives every message written on the <see cref="LogChannels.Output"/> channel.
    /// </summary>
    public interface IOutput
    {
        void Write(LogMessage message);
    }
}
