/*
 * Maps hearing aid brands to brand groups and to one-byte identifiers, and reads them back from
 * manufacturer strings or platform-specific byte codes. ToBrand picks a byte table by platform,
 * and ConvertFromManufacturerString normalises text before enum parsing. Both pass their result to
 * TrackBrand, which calls GetBrandType to add the brand group to the event. The byte tables and
 * GetBrandIdentifier are separate switches, so a code and its brand do not always round-trip the
 * same way across platforms. All public members are marked obsolete in favour of parser
 * interfaces.
 */
using System;
using Foundation.Core.BusinessLayer.Locator;
using Foundation.Core.BusinessLayer.Logger;
using Foundation.Core.Models;

namespace Foundation.Core.BusinessLayer.DataStructures.Configuration
{
    public static class Brands
    {
        /// <summary>
        /// Sorts each brand into one of two groups by explicit listing. Any brand named in no case
        /// reaches the default and returns Unknown with a warning, and so do the four explicitly
        /// unmapped brands. ProgramNameLabels.ToLabel uses this group to choose its label table on
        /// older platforms.
        /// </summary>
        [Obsolete("Please use IInternalBrandParser.GetBrandType(Brands.Brand) instead.")]
        public static BrandType GetBrandType(Brand brand)
        {
            switch (brand)
            {
                case Brand.AM:
                case Brand.Torrefen:
                case Brand.AmHearingLimited:
                case Brand.Telriria:
                case Brand.AudioService:
                case Brand.ZallaRo:
                case Brand.Alreza:
                case Brand.Jalbeza:
                case Brand.INSync:
                case Brand.ISMA:
                case Brand.IncognitoTorrefen:
                case Brand.Galvevo:
                case Brand.CalnevelII:
                case Brand.Optimus:
                case Brand.OptimusHearing:
                case Brand.DraveNia:
                case Brand.Evvidor:
                case Brand.Drameza:
                case Brand.Selmetro:
                case Brand.Obroto:
                case Brand.Dorridor:
                case Brand.Sympatico:
                case Brand.RalvatiaSignature:
                    return BrandType.BrandX;

                case Brand.Telravio:
                case Brand.Melsalia:
                case Brand.BasicSyleVo:
                case Brand.BasicSiemensBrivivia:
                case Brand.BlackHorizon:
                case Brand.HCS:
                case Brand.Midanex:
                case Brand.FenroRen:
                case Brand.DradeDor:
                case Brand.Lanvano:
                case Brand.SyleVo:
                case Brand.NHS:
                case Brand.Brivivia:
                case Brand.NorriVio:
                case Brand.ViOKollektion:
                case Brand.Vibe:
                case Brand.VA:
                case Brand.Siemens:
                    return BrandType.BrandA;

                case Brand.BasicTorronix:
                case Brand.Quabevio:
                case Brand.Neutral:
                case Brand.Jalledex:
                    // These four are known brands without a group. They log a different warning
                    // from the default branch but return the same Unknown.
                    Log.Warning($"Brand Type is not mapped for Brand {brand}.");
                    return BrandType.Unknown;

                default:
                    Log.Warning($"Brand Type is unknown for unknown Brand ({brand}).");
                    return BrandType.Unknown;
            }
        }

        /// <summary>
        /// Normalises the text before parsing: dots become "Dot", spaces are dropped, ï becomes i,
        /// ö becomes oe and A&amp;M becomes AM; Enum.TryParse then matches ignoring case. Because
        /// spaces are removed first, "A &amp; M" becomes "A&amp;M" and then "AM", giving Brand.AM.
        /// Text that matches no name yields Brand.Unknown. Enum.TryParse also accepts numeric text,
        /// so a string of digits parses as that underlying number. A null string throws on the
        /// first Replace, before any tracking.
        /// </summary>
        [Obsolete("Please use IInternalBrandParser.FromManufacturerString(string) instead.")]
        public static Brand ConvertFromManufacturerString(string manufacturerString)
        {
            var result = Enum.TryParse(
                manufacturerString.Replace(".", "Dot")
                    .Replace(" ", "")
                    .Replace("ï", "i")
                    .Replace("ö", "oe")
                    .Replace("A&M", "AM"),
                true,
                out Brand brand)
                ? (int) brand
                : (int) Brand.Unknown;

            // Tracking receives the raw input string, not the normalised one, so the event shows
            // exactly what the caller supplied.
            TrackBrand((Brand) result, BrandInformationSource.Manufacturer, manufacturerString);

            return (Brand) result;
        }

        /// <summary>
        /// Chooses a byte table by platform: D8, D9 and D9Plus share one table, D10 has its own,
        /// and D11 and D12 share a third. Each path tracks the result, with the byte written as
        /// decimal text. A code missing from the chosen table returns Unknown without throwing. For
        /// any other platform the attempt is tracked as Unknown first and then an
        /// ArgumentOutOfRangeException is thrown, so the event is still recorded.
        /// </summary>
        [Obsolete("Please use IInternalBrandParser.FromPlatformCompanyCode(Platform, byte, BrandInformationSource) instead.")]
        public static Brand ToBrand(Platform platform, byte value, BrandInformationSource informationSource)
        {
            switch (platform)
            {
                case Platform.D8:
                case Platform.D9:
                case Platform.D9Plus:
                {
                    var result = ToD9PlusBrand(value);
                    TrackBrand(result, informationSource, value.ToString());
                    return result;
                }
                case Platform.D10:
                {
                    var result = ToD10Brand(value);
                    TrackBrand(result, informationSource, value.ToString());
                    return result;
                }
                case Platform.D11:
                case Platform.D12:
                {
                    var result = ToD11OrHigherBrand(value);
                    TrackBrand(result, informationSource, value.ToString());
                    return result;
                }
                default:
                    TrackBrand(Brand.Unknown, informationSource, value.ToString());
                    throw new ArgumentOutOfRangeException(nameof(platform), platform,
                        $"No brands available for {platform.ToString()} and value {value}.");
            }
        }

        /// <summary>
        /// Maps codes 0 to 15 except 10; code 10 and every value above 15 return Unknown after an
        /// error log. It matches the D10 table except that 12 gives Quabevio here.
        /// </summary>
        private static Brand ToD9PlusBrand(byte value)
        {
            switch (value)
            {
                case 0:
                    return Brand.Brivivia;

                case 1:
                    return Brand.Evvidor;

                case 2:
                    return Brand.Midanex;

                case 3:
                    return Brand.AudioService;

                case 4:
                    return Brand.BasicSiemensBrivivia;

                case 5:
                    return Brand.AmHearingLimited;

                case 6:
                    return Brand.BasicTorronix;

                case 7:
                    return Brand.DradeDor;

                case 8:
                    return Brand.SyleVo;

                case 9:
                    return Brand.Drameza;

                case 11:
                    return Brand.BasicSyleVo;

                case 12:
                    return Brand.Quabevio;

                case 13:
                    return Brand.Melsalia;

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
        /// Uses the same codes as the D8 to D9Plus table except 12, which gives Neutral instead of
        /// Quabevio.
        /// </summary>
        private static Brand ToD10Brand(byte value)
        {
            switch (value)
            {
                case 0:
                    return Brand.Brivivia;

                case 1:
                    return Brand.Evvidor;

                case 2:
                    return Brand.Midanex;

                case 3:
                    return Brand.AudioService;

                case 4:
                    return Brand.BasicSiemensBrivivia;

                case 5:
                    return Brand.AmHearingLimited;

                case 6:
                    return Brand.BasicTorronix;

                case 7:
                    return Brand.DradeDor;

                case 8:
                    return Brand.SyleVo;

                case 9:
                    return Brand.Drameza;

                case 11:
                    return Brand.BasicSyleVo;

                case 12:
                    return Brand.Neutral;

                case 13:
                    return Brand.Melsalia;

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
        /// Differs from the D10 table at 9, which gives Telriria instead of Drameza, and adds 32 as
        /// a second code for Neutral. Code 10 and every other value above 15 return Unknown.
        /// </summary>
        private static Brand ToD11OrHigherBrand(byte value)
        {
            switch (value)
            {
                case 0:
                    return Brand.Brivivia;

                case 1:
                    return Brand.Evvidor;

                case 2:
                    return Brand.Midanex;

                case 3:
                    return Brand.AudioService;

                case 4:
                    return Brand.BasicSiemensBrivivia;

                case 5:
                    return Brand.AmHearingLimited;

                case 6:
                    return Brand.BasicTorronix;

                case 7:
                    return Brand.DradeDor;

                case 8:
                    return Brand.SyleVo;

                case 9:
                    return Brand.Telriria;

                case 11:
                    return Brand.BasicSyleVo;

                case 12:
                    return Brand.Neutral;

                case 13:
                    return Brand.Melsalia;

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
        /// Works in the reverse direction, from brand to byte code. Several brands share one code,
        /// so the mapping cannot be inverted uniquely: Drameza gives 9, which ToD9PlusBrand turns
        /// back into Drameza but ToD11OrHigherBrand turns into Telriria. Neutral and Unknown both
        /// give 0, which every byte table reads as Brivivia. A brand absent from every case throws
        /// ArgumentOutOfRangeException instead of returning a default.
        /// </summary>
        [Obsolete("Please use IBrandParser.GetBrandIdentifier(Brands.Brand) instead.")]
        public static byte GetBrandIdentifier(Brand brand)
        {
            switch (brand)
            {
                case Brand.Telravio:
                case Brand.ZallaRo:
                case Brand.HCS:
                case Brand.FenroRen:
                case Brand.INSync:
                case Brand.Lanvano:
                case Brand.NHS:
                case Brand.Brivivia:
                case Brand.NorriVio:
                case Brand.ViOKollektion:
                case Brand.VA:
                case Brand.Siemens:
                case Brand.Pelbevex:
                    return 0;

                case Brand.Alreza:
                case Brand.Evvidor:
                case Brand.Dorridor:
                case Brand.RalvatiaSignature:
                case Brand.Zalvovio:
                    return 1;

                case Brand.Midanex:
                    return 2;

                case Brand.Torrefen:
                case Brand.AudioService:
                case Brand.Jalbeza:
                case Brand.ISMA:
                case Brand.IncognitoTorrefen:
                case Brand.Galvevo:
                case Brand.CalnevelII:
                case Brand.Optimus:
                case Brand.OptimusHearing:
                case Brand.DraveNia:
                case Brand.Selmetro:
                case Brand.Obroto:
                case Brand.Sympatico:
                case Brand.Dialog:
                case Brand.Selbemex:
                case Brand.Pririria:
                    return 3;

                case Brand.BasicSiemensBrivivia:
                    return 4;

                case Brand.AM:
                case Brand.AmHearingLimited:
                    return 5;

                case Brand.BasicTorronix:
                    return 6;

                case Brand.DradeDor:
                case Brand.Jalledex:
                    return 7;

                case Brand.SyleVo:
                    return 8;

                case Brand.Telriria:
                case Brand.Drameza:
                    return 9;

                case Brand.BasicSyleVo:
                    return 11;

                case Brand.Quabevio:
                    return 12;

                case Brand.Melsalia:
                    return 13;

                case Brand.BlackHorizon:
                    return 14;

                case Brand.Vibe:
                    return 15;

                case Brand.Neutral:
                case Brand.Unknown:
                    return 0;

                default:
                    throw new ArgumentOutOfRangeException(nameof(brand), brand, null);
            }
        }

        /// <summary>
        /// Sends one event with the brand, its source, the raw value and the brand group. The
        /// tracker comes from the locator, and if it resolves to null nothing is sent. Any
        /// exception from resolving or sending is logged and swallowed, so tracking cannot make a
        /// brand lookup fail. Because the group comes from GetBrandType, tracking an Unknown brand
        /// also writes that method's warning.
        /// </summary>
        internal static void TrackBrand(Brand brand, BrandInformationSource informationSource, string value)
        {
            try
            {
                var tracker = Locator.BasicLocator.CurrentBasic.Resolve<IAppCenterTracker>();
                tracker?.TrackEvents(
                    "[Foundation] [Info] Brands: Results",
                    new System.Collections.Generic.Dictionary<string, string> {
                        { "Brand", brand.ToString() },
                        { "Source", informationSource.ToString() },
                        { "Value", value },
                        { "Type", Brands.GetBrandType(brand).ToString() },
                    });
            }
            catch (Exception exception)
            {
                Log.Exception(exception);
            }
        }
    }
}
