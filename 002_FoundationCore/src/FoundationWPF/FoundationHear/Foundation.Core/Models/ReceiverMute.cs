namespace Foundation.Core.Models
{
    /// <summary>
    /// What a volume change needs from the receiver: hearing aids that require an explicit mute
    /// are muted at 0 % and unmuted above it.
    /// </summary>
    public enum ReceiverMute
    {
        Unknown,
        RequiresNoMuteChange,
        RequiresToMute,
        RequiresToUnmute
    }
}
