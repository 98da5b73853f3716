namespace Foundation.Core.BusinessLayer
{
    /// <summary>
    /// Shell types
    /// </summary>
    public enum ShellType
    {
        /// <summary>
        /// BTE
        /// </summary>
        BTE = 0x00,

        /// <summary>
        /// RIC
        /// </summary>
        RIC = 0x01,

        /// <summary>
        /// ITE
        /// </summary>
        ITE = 0x02,

        /// <summary>
        /// InstantFit
        /// </summary>
        InstantFit = 0x03,

        /// <summary>
        /// Non exchangeable RIC
        /// </summary>
        NonExchangeableRIC = 0x04
    }
}
