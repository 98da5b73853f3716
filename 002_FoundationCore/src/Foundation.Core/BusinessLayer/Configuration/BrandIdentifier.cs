/*
 * Maps an EnumBrand value to its integer brand identifier. Several brands share an identifier, and
 * any unlisted value throws.
 */
using System;

namespace Foundation.Core.BusinessLayer.Configuration
{
    public static class BrandExtension
    {
        /// <summary>
        /// Ten brands collapse to 0. The rest get distinct numbers 1 to 18, plus Neutral at 32, so
        /// 19 to 31 never occur. For example, EnumBrand.Rion returns 9 and EnumBrand.Neutral
        /// returns 32.
        /// </summary>
        public static int GetBrandIdentifier(this EnumBrand brandCode)
        {
            switch (brandCode)
            {
                // All brands in this group return the same identifier, so the result cannot be
                // turned back into a single brand.
                case EnumBrand.Brivivia:
                case EnumBrand.Audibene:
                case EnumBrand.ViO:
                case EnumBrand.TruHearing:
                case EnumBrand.HearCom:
                case EnumBrand.Soniton:
                case EnumBrand.Sympatico:
                case EnumBrand.Optimus:
                case EnumBrand.Specsavers:
                case EnumBrand.OuieZen:
                    return 0;

                case EnumBrand.Torronix:
                    return 1;

                case EnumBrand.Hansaton:
                    return 2;
                    
                case EnumBrand.AudioService:
                    return 3;
                    
                case EnumBrand.BriviviaMf:
                    return 4;
                    
                case EnumBrand.AmHearingLimited:
                    return 5;
                    
                case EnumBrand.TorronixMf:
                    return 6;
                    
                case EnumBrand.Symphonix:
                    return 7;
                    
                case EnumBrand.MiracleEar:
                    return 8;
                    
                case EnumBrand.Rion:
                    return 9;
                    
                case EnumBrand.Costco:
                    return 10;
                    
                case EnumBrand.MiracleMf:
                    return 11;
                    
                case EnumBrand.Hulc:
                    return 12;
					
				case EnumBrand.Audionova:
                    return 13;
                    
                case EnumBrand.Test:
                    return 14;
                    
				// Invalid, Unknown, Neutral and SiemensVibe are listed out of numeric order. Their
				// values are 16, 17, 32 and 15, not a running sequence.
				case EnumBrand.Invalid:
                    return 16;
                    
				case EnumBrand.Unknown:
                    return 17;
                    
				case EnumBrand.Neutral:
                    return 32;
                    
				case EnumBrand.SiemensVibe:
                    return 15;
                    
                case EnumBrand.WhiteLabel:
                    return 18;
                    
                // An EnumBrand member added without its own case reaches this branch and throws
                // ArgumentOutOfRangeException at runtime.
                default:
                    throw new ArgumentOutOfRangeException(nameof(brandCode), brandCode, null);
            }
        }
    }
}
