namespace Foundation.Core.BusinessLayer
{
    /// <summary>
    /// Definition for EnumBatteryStatus
    /// </summary>
    public enum EnumBatteryStatus
    {
        /// <summary>
        /// BatteryStatusLeft
        /// </summary>
        BatteryStatusLeft,

        /// <summary>
        /// BatteryStatusRight
        /// </summary>
        BatteryStatusRight
    }
}
