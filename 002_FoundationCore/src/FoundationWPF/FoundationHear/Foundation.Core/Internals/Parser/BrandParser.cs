/*
 * Converts brand information between forms: manufacturer strings, one-byte company codes read per
 * platform, and integer unique brand ids all become Brand values. GetBrandIdentifier turns a Brand
 * back into a company code, and GetBrandType sorts brands into a brand type. Each public parse
 * method ends in TrackBrand, which sends the result, its source, the raw input and the brand type
 * to the optional tracker. Lookups that end in Unknown are tracked as well. Apart from the
 * tracker, the only field is the id table, which no method changes.
 */
using Foundation.Core.BusinessLayer.DataStructures.Configuration;
using Foundation.Core.BusinessLayer.Logger;
using Foundation.Core.Contracts;
using Foundation.Core.Internals.Exceptions;
using Foundation.Core.Models;
using System;
using System.Collections.Generic;

namespace Foundation.Core.Internals.Parser
{
    internal class BrandParser : IInternalBrandParser, IBrandParser
    {
        /// <summary>
        /// Optional; when it is null, TrackBrand sends nothing and parsing works the same.
        /// </summary>
        private readonly IAppCenterTracker _appCenterTracker;
        /// <summary>
        /// Maps unique brand ids 0 to 30 to Brand values; FromUniqueBrandIdentifier maps any other
        /// id, negatives included, to Unknown.
        /// </summary>
        private readonly IDictionary<int, Brand> _uniqueBrandIdentifiers = new Dictionary<int, Brand>
        {
            {0, Brand.Unknown},
            {1, Brand.Siemens},
            {2, Brand.Brivivia},
            {3, Brand.MiracleEar},
            {4, Brand.NHS},
            {5, Brand.VA},
            {6, Brand.AudioService},
            {7, Brand.Dialog},
            {8, Brand.Hoerluchs},
            {9, Brand.ISMA},
            {10, Brand.Kaulard},
            {11, Brand.Meditrend},
            {12, Brand.Opticland},
            {13, Brand.Oton},
            {14, Brand.Rexton},
            {15, Brand.AM},
            {16, Brand.Costco},
            {17, Brand.Specsavers},
            {18, Brand.MedEl},
            {19, Brand.Amplifon},
            {20, Brand.TruHearing},
            {21, Brand.Mimitakara},
            {22, Brand.Miki},
            {23, Brand.Afflelou},
            {24, Brand.Vibe},
            {25, Brand.Audibene},
            {26, Brand.HearDotCom},
            {27, Brand.OuieZen},
            {28, Brand.OptifitII},
            {29, Brand.HCS},
            {30, Brand.KirklandSignature}
        };

        public BrandParser(IAppCenterTracker appCenterTracker = null)
        {
            _appCenterTracker = appCenterTracker;
        }

        /// <summary>
        /// Sorts a brand by explicit case lists; a brand in neither the BrandX nor the BrandA list
        /// returns Unknown with a warning. TrackBrand calls this for every tracked result, so
        /// tracking an Unknown brand also writes the default-branch warning.
        /// </summary>
        public BrandType GetBrandType(Brand brand)
        {
            switch (brand)
            {
                case Brand.AM:
                case Brand.Afflelou:
                case Brand.AmHearingLimited:
                case Brand.Amplifon:
                case Brand.AudioService:
                case Brand.BenQ:
                case Brand.Costco:
                case Brand.Hoerluchs:
                case Brand.INSync:
                case Brand.ISMA:
                case Brand.IncognitoAfflelou:
                case Brand.Meditrend:
                case Brand.OptifitII:
                case Brand.Optimus:
                case Brand.OptimusHearing:
                case Brand.OuieZen:
                case Brand.Rexton:
                case Brand.Rion:
                case Brand.Sensaton:
                case Brand.Soniton:
                case Brand.Specsavers:
                case Brand.Sympatico:
                case Brand.KirklandSignature:
                    return BrandType.BrandX;

                case Brand.Audibene:
                case Brand.Audionova:
                case Brand.BasicMiracleEar:
                case Brand.BasicSiemensBrivivia:
                case Brand.BlackHorizon:
                case Brand.HCS:
                case Brand.Hansaton:
                case Brand.HearDotCom:
                case Brand.MedEl:
                case Brand.Miki:
                case Brand.MiracleEar:
                case Brand.NHS:
                case Brand.Brivivia:
                case Brand.TruHearing:
                case Brand.ViOKollektion:
                case Brand.Vibe:
                case Brand.VA:
                case Brand.Siemens:
                    return BrandType.BrandA;

                // These brands are known here but have no type assigned; the warning names the
                // brand so the log shows which one lacks a type.
                case Brand.BasicTorronix:
                case Brand.Hulc:
                case Brand.Neutral:
                case Brand.Symphonix:
                case Brand.Dialog:
                case Brand.Kaulard:
                case Brand.Opticland:
                case Brand.Oton:
                case Brand.Mimitakara:
                    Log.Warning($"Brand Type is not mapped for Brand {brand}.");
                    return BrandType.Unknown;

                // Covers Brand.Unknown itself and any brand value not listed above.
                default:
                    Log.Warning($"Brand Type is unknown for unknown Brand ({brand}).");
                    return BrandType.Unknown;
            }
        }

        /// <summary>
        /// Normalises the text into enum-name form, then matches it case-insensitively against
        /// Brand names; e.g. "Foo.Bar &amp; Co" becomes "FooDotBarCo", which parses only if a Brand
        /// member has that name in some casing.
        /// </summary>
        public Brand FromManufacturerString(string manufacturerString)
        {
            // For null input the null-conditional leaves null, which Enum.TryParse rejects, so the
            // result is Unknown. Replacements run left to right: dots become "Dot", spaces and
            // ampersands are dropped, and the two accented letters are spelled out plainly.
            var manufacturerStringEscaped = manufacturerString?.Replace(".", "Dot").Replace(" ", "").Replace("ï", "i").Replace("ö", "oe").Replace("&", "");

            // Enum.TryParse also accepts a digit string such as "3" and yields the Brand with that
            // numeric value, even when no name is defined for it.
            var brand = Enum.TryParse(manufacturerStringEscaped, true, out Brand resultBrand) ? resultBrand : Brand.Unknown;

            // The original, unescaped string is tracked, not the normalised one.
            TrackBrand(brand, BrandInformationSource.Manufacturer, manufacturerString);

            return brand;
        }

        /// <summary>
        /// Chooses the company-code table by platform: D8, D9 and D9Plus share one table, D10 has
        /// its own, and D11 and D12 share a third. informationSource is only passed through to
        /// tracking.
        /// </summary>
        public Brand FromPlatformCompanyCode(Platform platform, byte companyCode, BrandInformationSource informationSource)
        {
            switch (platform)
            {
                case Platform.D8:
                case Platform.D9:
                case Platform.D9Plus:
                    var d9PlusBrand = FromD9PlusCompanyCode(companyCode);
                    TrackBrand(d9PlusBrand, informationSource, companyCode.ToString());
                    return d9PlusBrand;

                case Platform.D10:
                    var d10Brand = FromD10CompanyCode(companyCode);
                    TrackBrand(d10Brand, informationSource, companyCode.ToString());
                    return d10Brand;

                case Platform.D11:
                case Platform.D12:
                    var d11OrHigherBrand = FromD11OrHigherCompanyCode(companyCode);
                    TrackBrand(d11OrHigherBrand, informationSource, companyCode.ToString());
                    return d11OrHigherBrand;

                // Other platforms are tracked as Unknown before the exception, so the event is
                // still sent even though the caller gets no result.
                default:
                    TrackBrand(Brand.Unknown, informationSource, companyCode.ToString());
                    throw new ArgumentOutOfRangeException(nameof(platform), platform, $"No brands available for {platform.ToString()} and value {companyCode}.");
            }
        }

        /// <summary>
        /// Looks the id up in the fixed table; e.g. 14 gives the table's entry for 14, while 31 or
        /// -1 give Unknown. The tracked value is formatted as BUID(n).
        /// </summary>
        public Brand FromUniqueBrandIdentifier(int uniqueBrandIdentifier)
        {
            var brand = _uniqueBrandIdentifiers.TryGetValue(uniqueBrandIdentifier, out var resultBrand) ? resultBrand : Brand.Unknown;

            TrackBrand(brand, BrandInformationSource.UniqueBrandId, $"BUID({uniqueBrandIdentifier})");

            return brand;
        }

        /// <summary>
        /// Codes 0 to 15 are defined except 10; code 10 and anything above 15 log an error and
        /// return Unknown. This table differs from the D10 one only at code 12.
        /// </summary>
        private Brand FromD9PlusCompanyCode(byte value)
        {
            switch (value)
            {
                case 0:
                    return Brand.Brivivia;

                case 1:
                    return Brand.Rexton;

                case 2:
                    return Brand.Hansaton;

                case 3:
                    return Brand.AudioService;

                case 4:
                    return Brand.BasicSiemensBrivivia;

                case 5:
                    return Brand.AmHearingLimited;

                case 6:
                    return Brand.BasicTorronix;

                case 7:
                    return Brand.MedEl;

                case 8:
                    return Brand.MiracleEar;

                case 9:
                    return Brand.Rion;

                case 11:
                    return Brand.BasicMiracleEar;

                case 12:
                    return Brand.Hulc;

                case 13:
                    return Brand.Audionova;

                case 14:
                    return Brand.BlackHorizon;

                case 15:
                    return Brand.Vibe;

                default:
                    Log.Error($"Value {value} is unknown Ruby Brand.");
                    return Brand.Unknown;
            }
        }

        /// <summary>
        /// Same layout as the D9Plus table except code 12, which gives Neutral here; code 10 and
        /// codes above 15 give Unknown.
        /// </summary>
        private Brand FromD10CompanyCode(byte value)
        {
            switch (value)
            {
                case 0:
                    return Brand.Brivivia;

                case 1:
                    return Brand.Rexton;

                case 2:
                    return Brand.Hansaton;

                case 3:
                    return Brand.AudioService;

                case 4:
                    return Brand.BasicSiemensBrivivia;

                case 5:
                    return Brand.AmHearingLimited;

                case 6:
                    return Brand.BasicTorronix;

                case 7:
                    return Brand.MedEl;

                case 8:
                    return Brand.MiracleEar;

                case 9:
                    return Brand.Rion;

                case 11:
                    return Brand.BasicMiracleEar;

                case 12:
                    return Brand.Neutral;

                case 13:
                    return Brand.Audionova;

                case 14:
                    return Brand.BlackHorizon;

                case 15:
                    return Brand.Vibe;

                default:
                    Log.Error($"Value {value} is unknown Zenon Brand.");
                    return Brand.Unknown;
            }
        }

        /// <summary>
        /// Matches the D10 table except that code 9 gives a different brand and code 32 is added.
        /// Code 32 also gives Neutral, so both 12 and 32 decode to Neutral.
        /// </summary>
        private Brand FromD11OrHigherCompanyCode(byte value)
        {
            switch (value)
            {
                case 0:
                    return Brand.Brivivia;

                case 1:
                    return Brand.Rexton;

                case 2:
                    return Brand.Hansaton;

                case 3:
                    return Brand.AudioService;

                case 4:
                    return Brand.BasicSiemensBrivivia;

                case 5:
                    return Brand.AmHearingLimited;

                case 6:
                    return Brand.BasicTorronix;

                case 7:
                    return Brand.MedEl;

                case 8:
                    return Brand.MiracleEar;

                case 9:
                    return Brand.Amplifon;

                case 11:
                    return Brand.BasicMiracleEar;

                case 12:
                    return Brand.Neutral;

                case 13:
                    return Brand.Audionova;

                case 14:
                    return Brand.BlackHorizon;

                case 15:
                    return Brand.Vibe;

                case 32:
                    return Brand.Neutral;

                default:
                    Log.Error($"Value {value} is unknown D11 Brand.");
                    return Brand.Unknown;
            }
        }

        /// <summary>
        /// Works in the opposite direction to the company-code tables. Many brands share one code,
        /// so decoding the returned code gives back the table's brand for that code, not
        /// necessarily the brand passed in. Codes 0 to 9 and 11 to 15 can be returned; 10 never is.
        /// </summary>
        public byte GetBrandIdentifier(Brand brand)
        {
            switch (brand)
            {
                case Brand.Audibene:
                case Brand.BenQ:
                case Brand.HCS:
                case Brand.HearDotCom:
                case Brand.INSync:
                case Brand.Miki:
                case Brand.NHS:
                case Brand.Brivivia:
                case Brand.TruHearing:
                case Brand.ViOKollektion:
                case Brand.VA:
                case Brand.Siemens:
                case Brand.Oton:
                    return 0;

                case Brand.Costco:
                case Brand.Rexton:
                case Brand.Specsavers:
                case Brand.KirklandSignature:
                case Brand.Mimitakara:
                    return 1;

                case Brand.Hansaton:
                    return 2;

                case Brand.Afflelou:
                case Brand.AudioService:
                case Brand.Hoerluchs:
                case Brand.ISMA:
                case Brand.IncognitoAfflelou:
                case Brand.Meditrend:
                case Brand.OptifitII:
                case Brand.Optimus:
                case Brand.OptimusHearing:
                case Brand.OuieZen:
                case Brand.Sensaton:
                case Brand.Soniton:
                case Brand.Sympatico:
                case Brand.Dialog:
                case Brand.Kaulard:
                case Brand.Opticland:
                    return 3;

                case Brand.BasicSiemensBrivivia:
                    return 4;

                case Brand.AM:
                case Brand.AmHearingLimited:
                    return 5;

                case Brand.BasicTorronix:
                    return 6;

                case Brand.MedEl:
                case Brand.Symphonix:
                    return 7;

                case Brand.MiracleEar:
                    return 8;

                case Brand.Amplifon:
                case Brand.Rion:
                    return 9;

                case Brand.BasicMiracleEar:
                    return 11;

                case Brand.Hulc:
                    return 12;

                case Brand.Audionova:
                    return 13;

                case Brand.BlackHorizon:
                    return 14;

                case Brand.Vibe:
                    return 15;

                // Neutral and Unknown both encode as 0, the same code as the first group, so
                // decoding gives that code's brand. The codes 12 and 32, which decode to Neutral,
                // are not produced for Neutral.
                case Brand.Neutral:
                case Brand.Unknown:
                    return 0;

                // Any brand value not listed throws instead of falling back to a code.
                default:
                    throw new ArgumentOutOfRangeException(nameof(brand), brand, null);
            }
        }

        /// <summary>
        /// Reports one result with Brand, Source, Value and Type properties; Type comes from
        /// GetBrandType, which may log a warning. Any exception from building or sending the event
        /// is logged and swallowed, so tracking never changes a parse result.
        /// </summary>
        private void TrackBrand(Brand brand, BrandInformationSource informationSource, string value)
        {
            try
            {
                _appCenterTracker?.TrackEvents("[Foundation] [Info] Brands: Results", new Dictionary<string, string>
                {
                    {"Brand", brand.ToString()},
                    {"Source", informationSource.ToString()},
                    {"Value", value},
                    {"Type", GetBrandType(brand).ToString()}
                });
            }
            catch (Exception ex)
            {
                Log.Exception(ex);
            }
        }
    }
}
