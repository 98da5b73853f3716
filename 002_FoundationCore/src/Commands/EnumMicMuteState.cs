/*
 * Mic mute states: Mute is fixed at 3 and UnMute follows at 4.
 */
namespace Foundation.Core.BusinessLayer.Commands
{
    //MicMState_NV_Info_t.State
    public enum EnumMicMuteState
    {
        Mute = 3,
        UnMute
    }
}
