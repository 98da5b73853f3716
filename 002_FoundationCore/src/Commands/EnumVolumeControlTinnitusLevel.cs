/*
 * Five steps numbered 0 to 4, each named 8 dB above the one before.
 */
namespace Foundation.Core.BusinessLayer.Commands
{
    public enum ControlRange
    {
        dB0 = 0,
        dB8 = 1,
        dB16 = 2,
        dB24 = 3,
        dB32 = 4 
    }
}
