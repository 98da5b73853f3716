/*
 * Turns a one-byte program name code from a device into a ProgramNameLabel. ToLabel chooses the
 * table by platform and, for D8 to D10, also by the brand group from Brands.GetBrandType; D11 and
 * D12 use one table regardless of brand. The same code can mean different labels in different
 * tables, so platform and brand must be correct before decoding. Every unmapped code or platform
 * returns Unknown after an error log instead of throwing.
 */
using System;
using Foundation.Core.BusinessLayer.Logger;
using Foundation.Core.Models;

namespace Foundation.Core.BusinessLayer.DataStructures.Configuration
{
    public static class ProgramNameLabels
    {
        /// <summary>
        /// The brand defaults to Unknown, which GetBrandType reports as group Unknown with a
        /// warning. So on D8 to D10 a call without a brand decodes with the BrandA table, and only
        /// brands in the BrandX group reach the other table. For example, code 11 on D10 gives
        /// InductionLoopTeleCoilMicrophone for an unknown brand but EarProtection for a BrandX
        /// brand.
        /// </summary>
        [Obsolete("Please use IProgramNameLabelParser.FromBrandedPlatform(Platform, byte, Brands.Brand) instead")]
        public static ProgramNameLabel ToLabel(Platform platform, byte value, Brand brand = Brand.Unknown)
        {
            switch (platform)
            {
                case Platform.D8:
                case Platform.D9:
                case Platform.D9Plus:
                case Platform.D10:
                {
                    if (Brands.GetBrandType(brand) == BrandType.BrandX)
                    {
                        return ToBrandXLabel(value);
                    }

                    return ToBrandALabel(value);
                }

                // The newer platforms ignore the brand argument entirely.
                case Platform.D11:
                case Platform.D12:
                {
                    return ToD11OrHigherLabel(value);
                }

                // Unlike Brands.ToBrand, an unsupported platform does not throw here; it logs an
                // error and returns Unknown.
                default:
                    Log.Error($"No label available for {platform}, {brand} and value {value}.");
                    return ProgramNameLabel.Unknown;
            }
        }

        /// <summary>
        /// A contiguous table from 0 to 21. Code 0 means Off, which neither older table maps, and
        /// values 22 and above return Unknown.
        /// </summary>
        internal static ProgramNameLabel ToD11OrHigherLabel(byte value)
        {
            switch (value)
            {
                case 0:
                    return ProgramNameLabel.Off;

                case 1:
                    return ProgramNameLabel.Universal;

                case 2:
                    return ProgramNameLabel.NoisyEnvironment;

                case 3:
                    return ProgramNameLabel.PhoneAcoustically;

                case 4:
                    return ProgramNameLabel.Dereverberation;

                case 5:
                    return ProgramNameLabel.OutdoorSport;

                case 6:
                    return ProgramNameLabel.Stroll;

                case 7:
                    return ProgramNameLabel.Tv;

                case 8:
                    return ProgramNameLabel.Privacy;

                case 9:
                    return ProgramNameLabel.Music;

                case 10:
                    return ProgramNameLabel.HomeListening;

                case 11:
                    return ProgramNameLabel.LiveListening;

                case 12:
                    return ProgramNameLabel.MakingMusic;

                case 13:
                    return ProgramNameLabel.MusicPlusHd;

                case 14:
                    return ProgramNameLabel.Tinnitus;

                case 15:
                    return ProgramNameLabel.TwinPhone;

                case 16:
                    return ProgramNameLabel.PhoneTeleCoilMicrophone;

                case 17:
                    return ProgramNameLabel.PhoneMicrophoneTeleCoil;

                case 18:
                    return ProgramNameLabel.PhoneT;

                case 19:
                    return ProgramNameLabel.InductionLoopTeleCoilMicrophone;

                case 20:
                    return ProgramNameLabel.InductionLoopTeleCoil;

                case 21:
                    return ProgramNameLabel.EarProtection;

                default:
                    Log.Error($"Value {value} is unknown D11 program name ProgramNameLabel.");
                    return ProgramNameLabel.Unknown;
            }
        }

        /// <summary>
        /// Codes start at 1, so 0 returns Unknown; 12 to 14 are unmapped and 27 is the highest
        /// code. This table shares codes 1 to 3 and 5 to 8 with the BrandX table but reads 4 as
        /// PhoneTeleCoilMicrophone and 11 as InductionLoopTeleCoilMicrophone.
        /// </summary>
        internal static ProgramNameLabel ToBrandALabel(byte value)
        {
            switch (value)
            {
                case 1:
                    return ProgramNameLabel.Universal;

                case 2:
                    return ProgramNameLabel.NoisyEnvironment;

                case 3:
                    return ProgramNameLabel.PhoneAcoustically;

                case 4:
                    return ProgramNameLabel.PhoneTeleCoilMicrophone;

                case 5:
                    return ProgramNameLabel.BluetoothPhone;

                case 6:
                    return ProgramNameLabel.Music;

                case 7:
                    return ProgramNameLabel.Tv;

                case 8:
                    return ProgramNameLabel.OutdoorSport;

                case 9:
                    return ProgramNameLabel.Privacy;

                case 10:
                    return ProgramNameLabel.Tinnitus;

                case 11:
                    return ProgramNameLabel.InductionLoopTeleCoilMicrophone;

                case 15:
                    return ProgramNameLabel.AudioInput;

                case 16:
                    return ProgramNameLabel.Stroll;

                case 17:
                    return ProgramNameLabel.StreamingAudio;

                case 18:
                    return ProgramNameLabel.EasyTekFm;

                case 19:
                    return ProgramNameLabel.PhoneMicrophoneTeleCoil;

                case 20:
                    return ProgramNameLabel.PhoneT;

                case 21:
                    return ProgramNameLabel.InductionLoopTeleCoil;

                case 22:
                    return ProgramNameLabel.Dereverberation;

                case 23:
                    return ProgramNameLabel.CrossPhone;

                case 24:
                    return ProgramNameLabel.HomeListening;

                case 25:
                    return ProgramNameLabel.LiveListening;

                case 26:
                    return ProgramNameLabel.MakingMusic;

                case 27:
                    return ProgramNameLabel.MusicPlusHd;

                default:
                    Log.Error($"Value {value} is unknown D10 program name ProgramNameLabel.");
                    return ProgramNameLabel.Unknown;
            }
        }

        /// <summary>
        /// Codes 9, 12 to 14, 20 to 22 and 24 are unmapped here, and the table runs to 30. Several
        /// labels sit at different codes than in the BrandA table: PhoneT is 4 instead of 20,
        /// PhoneTeleCoilMicrophone is 23 instead of 4, HomeListening is 28 instead of 24,
        /// CrossPhone is 29 instead of 23 and Dereverberation is 30 instead of 22. Privacy has no
        /// code in this table.
        /// </summary>
        internal static ProgramNameLabel ToBrandXLabel(byte value)
        {
            switch (value)
            {
                case 1:
                    return ProgramNameLabel.Universal;

                case 2:
                    return ProgramNameLabel.NoisyEnvironment;

                case 3:
                    return ProgramNameLabel.PhoneAcoustically;

                case 4:
                    return ProgramNameLabel.PhoneT;

                case 5:
                    return ProgramNameLabel.BluetoothPhone;

                case 6:
                    return ProgramNameLabel.Music;

                case 7:
                    return ProgramNameLabel.Tv;

                case 8:
                    return ProgramNameLabel.OutdoorSport;

                case 10:
                    return ProgramNameLabel.Tinnitus;

                case 11:
                    return ProgramNameLabel.EarProtection;

                case 15:
                    return ProgramNameLabel.AudioInput;

                case 16:
                    return ProgramNameLabel.Stroll;

                case 17:
                    return ProgramNameLabel.StreamingAudio;

                case 18:
                    return ProgramNameLabel.EasyTekFm;

                case 19:
                    return ProgramNameLabel.PhoneMicrophoneTeleCoil;

                case 23:
                    return ProgramNameLabel.PhoneTeleCoilMicrophone;

                case 25:
                    return ProgramNameLabel.LiveListening;

                case 26:
                    return ProgramNameLabel.MakingMusic;

                case 27:
                    return ProgramNameLabel.MusicPlusHd;

                case 28:
                    return ProgramNameLabel.HomeListening;

                case 29:
                    return ProgramNameLabel.CrossPhone;

                case 30:
                    return ProgramNameLabel.Dereverberation;

                default:
                    Log.Error($"Value {value} is unknown D10 Torronix program name ProgramNameLabel.");
                    return ProgramNameLabel.Unknown;
            }
        }
    }
}
