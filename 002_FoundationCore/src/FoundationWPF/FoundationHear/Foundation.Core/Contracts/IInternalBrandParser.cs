using Foundation.Core.BusinessLayer.DataStructures.Configuration;
using Foundation.Core.Models;

namespace Foundation.Core.Contracts
{
    /// <summary>
    /// Brand look-ups Foundation uses itself (brand type, manufacturer string, platform company code).
    /// </summary>
    public interface IInternalBrandParser
    {
        BrandType GetBrandType(Brand brand);

        Brand FromManufacturerString(string manufacturerString);

        Brand FromPlatformCompanyCode(Platform platform, byte companyCode, BrandInformationSource informationSource);
    }
}
