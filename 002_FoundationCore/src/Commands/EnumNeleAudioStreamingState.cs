/*
 * Byte-sized on and off state: Off is 0 and On is 1.
 */
namespace Foundation.Core.BusinessLayer.Commands
{
    public enum EnumNeleStream : byte
    {
        Off,
        On
    }
}
