/*
 * RF operating mode: Off is 0 and the default, and On is 1.
 */
namespace Foundation.Core.BusinessLayer.Commands
{
    public enum EnumRfOpMode
    {
        Off,
        On
    }
}
