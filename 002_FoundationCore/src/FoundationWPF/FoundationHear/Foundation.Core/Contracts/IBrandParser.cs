using Foundation.Core.Models;

namespace Foundation.Core.Contracts
{
    /// <summary>
    /// Converts between a brand and the brand identifiers a hearing aid knows.
    /// </summary>
    public interface IBrandParser
    {
        Brand FromUniqueBrandIdentifier(int uniqueBrandIdentifier);

        byte GetBrandIdentifier(Brand brand);
    }
}
