namespace Foundation.Core.BusinessLayer
{
    /// <summary>
    /// All four band enumerations
    /// </summary>
    public enum EnumFourBandEqualizer
    {
        /// <summary>
        /// Zero-based, so a band's value is its number minus one, e.g. Band4 = 3.
        /// </summary>
        Band1 = 0,
        Band2 = 1,
        Band3 = 2,
        Band4 = 3
    }
}
