/*
 * Chooses which side's battery status to use: Left is 0 and Right is 1.
 */
namespace Foundation.Core.BusinessLayer.Commands
{
    public enum EnumBatteryStatus
    {
        BatteryStatusLeft,
        BatteryStatusRight
    }
}
