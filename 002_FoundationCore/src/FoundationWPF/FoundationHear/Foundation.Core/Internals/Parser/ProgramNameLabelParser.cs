/*
 * Picks the label table for a program name label byte by platform: D8 to D10 choose between the
 * BrandX and BrandA tables by the brand's type, D11 and D12 share one table, and any other
 * platform is logged as an error and gives Unknown.
 */
using Foundation.Core.BusinessLayer.DataStructures.Configuration;
using Foundation.Core.BusinessLayer.Logger;
using Foundation.Core.Contracts;
using Foundation.Core.Models;

namespace Foundation.Core.Internals.Parser
{
    internal class ProgramNameLabelParser : IProgramNameLabelParser
    {
        private readonly IInternalBrandParser _brandParser;

        public ProgramNameLabelParser(IInternalBrandParser brandParser)
        {
            _brandParser = brandParser;
        }

        public ProgramNameLabel FromBrandedPlatform(Platform platform, byte value, Brand brand)
        {
            switch (platform)
            {
                case Platform.D8:
                case Platform.D9:
                case Platform.D9Plus:
                case Platform.D10:
                    // Any brand type other than BrandX falls to the BrandA table.
                    return _brandParser.GetBrandType(brand) == BrandType.BrandX
                        ? ProgramNameLabels.ToBrandXLabel(value)
                        : ProgramNameLabels.ToBrandALabel(value);

                case Platform.D11:
                case Platform.D12:
                    return ProgramNameLabels.ToD11OrHigherLabel(value);

                default:
                    Log.Error($"No label available for {platform}, {brand} and value {value}.");
                    return ProgramNameLabel.Unknown;
            }
        }
    }
}
