// ReSharper disable once CheckNamespace

namespace Foundation.Core.BusinessLayer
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
        /// Varta Accu 60 battery
        /// </summary>
        VartaAccu60,

        /// <summary>
        /// LI-Ion ZPZ22
        /// </summary>
        LiIonZPZ22,

        /// <summary>
        /// LiIon PanaCG320A
        /// </summary>
        LiIonPanaCG320A
    }
}
