namespace Foundation.Core.BusinessLayer.DataStructures.Configuration
{
    public enum BrandType
    {
        /// <summary>
        /// BrandA = 0 is the default of an unset field, not Unknown.
        /// </summary>
        BrandA = 0,

        BrandX = 1,

        /// <summary>
        /// Any custom and unknown brand
        /// </summary>
        Unknown = 2,
    }
}
