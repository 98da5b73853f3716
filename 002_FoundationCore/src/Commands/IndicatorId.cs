/*
 * Indicator ids from 0: the six HpChange entries take 0 to 5, then PowerOn at 6 through
 * BluetoothOn at 11.
 */
namespace Foundation.Core.BusinessLayer.Commands
{
    public enum IndicatorId
    {
        HpChange1 = 0,
        HpChange2,
        HpChange3,
        HpChange4,
        HpChange5,
        HpChange6,
        PowerOn,
        VcChangeUp,
        VcUpperLimit,
        VcPowerOnPosition,
        LowBatteryHighPrio,
        BluetoothOn
    }
}
