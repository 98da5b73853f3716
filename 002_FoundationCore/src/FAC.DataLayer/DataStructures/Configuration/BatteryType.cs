namespace Foundation.Core.BusinessLayer.DataStructures.Configuration
{
    /// <summary>
    /// Enum for battery type
    /// </summary>
    public enum BatteryType
    {
        /// <summary>
        /// Zinc Air battery
        /// </summary>
        ZincAir = 0,

        /// <summary>
        /// Nickel Metal Hydride battery
        /// </summary>
        NickelMetalHydride = 1,

        /// <summary>
        /// Lithium ion
        /// </summary>
        LithiumIon = 2,

        /// <summary>
        /// For custom hearing systems having battery type
        /// </summary>
        Unknown = 255,
    }
}
