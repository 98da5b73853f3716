/*
 * Disable is 0 and Enable is 1, so the default is Disable.
 */
namespace Foundation.Core.BusinessLayer.Commands
{
    public enum EnumSystemSoundEnable
    {
        Disable = 0,
        Enable = 1
    }
}
