/*
 * Delay choices numbered 0 to 3; Disable is 0 and the default.
 */
namespace Foundation.Core.BusinessLayer.Commands
{
    public enum PowerOnDelay
    {
        Disable,
        Seconds6,
        Seconds12,
        Seconds18
    }
}
