namespace Foundation.Core.BusinessLayer
{
    /// <summary>
    /// Auxilliary Stream Modes definitions
    /// </summary>
    public enum AuxMode
    {
        /// <summary>
        /// Off mode
        /// </summary>
        Off = 0x00,

        /// <summary>
        /// T-Coil mode
        /// </summary>
        Tcoil = 0x01,

        /// <summary>
        /// DAI mode
        /// </summary>
        DAI = 0x02,

        /// <summary>
        /// WLA mode
        /// </summary>
        Wla = 0x03,

        /// <summary>
        /// CrosReceiver mode
        /// </summary>
        CrosReceiver = 0x04,

        /// <summary>
        /// CrossPhone mode
        /// </summary>
        CrossPhone = 0x05
    }
}
