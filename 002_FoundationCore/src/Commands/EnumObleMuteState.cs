/*
 * Mute is 0 and UnMute is 1, unlike EnumMicMuteState, which starts at 3.
 */
namespace Foundation.Core.BusinessLayer.Commands
{
    //ObleMute_NV_Info_t.State
    public enum EnumObleMuteState
    {
        Mute,
        UnMute
    }
}
