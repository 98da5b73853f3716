/*
 * Activate is 1 and Deactivate is 0, so Deactivate is the default value.
 */
namespace Foundation.Core.BusinessLayer.Commands
{
    public enum EnumPhoneClipRemoteMicState
    {
        Activate = 1,
        Deactivate = 0
    }
}
