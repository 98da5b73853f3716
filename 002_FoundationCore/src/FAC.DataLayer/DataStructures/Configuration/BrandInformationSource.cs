// ReSharper disable once CheckNamespace

namespace Foundation.Core.BusinessLayer.DataStructures.Configuration
{
    public enum BrandInformationSource
    {
        /// <summary>
        /// Implicitly 0, so default(BrandInformationSource) reads as Manufacturer.
        /// </summary>
        Manufacturer,

        QrCode,

        Manual,

        UniqueBrandId,
    }
}
