/*
 * Indicator kinds numbered 0 to 5, starting with LowBattery at 0.
 */
namespace Foundation.Core.BusinessLayer.Commands
{
    public enum Indicator
    {
        LowBattery = 0,
        ProgramChange,
        VolumeChange,
        VolumeChangeLimit,
        VolumeControlPowerOnPosition,
        RfOnOff
    }
}
