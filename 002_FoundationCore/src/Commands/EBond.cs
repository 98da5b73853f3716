/*
 * Byte-sized access types: Access is 1 and Clear is 2, and 0 has no name.
 */
namespace Foundation.Core.BusinessLayer.Commands
{
    public enum EnumBondedDeviceAccessType : byte
    {
        Access = 1,
        Clear = 2
    }
}
