namespace Foundation.Core.BusinessLayer.DataStructures.Configuration
{
    /// <summary>
    /// All supported platforms
    /// </summary>
    public enum Platform
    {
        /// <summary>
        /// Implicit values D8 = 0 to D12 = 5 and Unknown = 6; inserting a platform shifts Unknown.
        /// </summary>
        D8,
        D9,
        D9Plus,
        D10,
        D11,
        D12,

        /// <summary>
        /// For the hearing instrument that doesn't have regular D8/9/10/11/12 chip and needs custom platform like RHA, PC, ...
        /// </summary>
        Unknown
    }
}
