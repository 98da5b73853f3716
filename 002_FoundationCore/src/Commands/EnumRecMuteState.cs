/*
 * Mute is fixed at 1 and UnMute follows at 2; 0 has no name.
 */
namespace Foundation.Core.BusinessLayer.Commands
{
    //EnumRecMuteState_NV_Info_t.State
    public enum EnumRecMuteState
    {
        Mute = 1,
        UnMute
    }
}
