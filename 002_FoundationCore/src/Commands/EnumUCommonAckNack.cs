/*
 * Ack sets bit 5 of the byte (0x20); NoAck is 0.
 */
namespace Foundation.Core.BusinessLayer.Commands
{
    public enum EnumAck : byte
    {
        NoAck = 0b00000000,
        Ack = 0b00100000,
    }
}
