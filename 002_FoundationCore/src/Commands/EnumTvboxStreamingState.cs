/*
 * Byte-sized stream state: Off is 0 and On is 1.
 */
namespace Foundation.Core.BusinessLayer.Commands
{
    public enum EnumTvStream : byte
    {
        Off,
        On
    }
}
