namespace Foundation.Core.BusinessLayer.DataStructures.Configuration
{
    /// <summary>
    /// CROS Type presents on a "In-The-Ear" Hearing Instrument Product
    /// </summary>
    public enum HiCrosType
    {
        /// <summary>
        /// Normal type of Hearing Instrument without CROS Antenna
        /// </summary>
        Normal = 0,

        /// <summary>
        /// BiCROS with only one wireless CROS Antenna
        /// </summary>
        Cros,

        /// <summary>
        /// BiCROS with two CROS Antennas
        /// </summary>
        BiCros,

        /// <summary>
        /// Unknown CROS Hearing Instrument
        /// </summary>
        Unknown,
    }
}
