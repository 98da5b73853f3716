/*
 * Tests the QR acoustic-pairing parser on key=value text. One side is a comma-separated field
 * list, two sides are joined by ';', and each Program field holds '|'-separated name:value pairs.
 * The parser is expected to return a merged ConfigFile only when every side's BrandCode matches
 * the app brand, and to return a null config otherwise. Each test first sets the static
 * AppData.ApplicationBrand to Brivivia, which BrandCode=0 matches.
 */
namespace Foundation.Core.Tests.Parsers
{
    using System.Linq;
    using Foundation.Core.BusinessLayer.AnswerParser;
    using Foundation.Core.BusinessLayer.Configuration;
    using Xunit;

    public class QrCodeTests
    {
        /// <summary>
        /// Left is the left side (HiSide=0). Its second program writes the selectable flag as
        /// "true" rather than 1, so the parser has to accept both spellings.
        /// </summary>
        private const string Left = "HiSide=0,BrandCode=0,Platform=3,MajorVersion=2,RegCount=25,FirmwareMajorVersion=2,HiName=Pure,VolumeControlSize=3,"
                                    + "Program=CodingHpNames:1|VolumeControlAvailable:1|ProgramSelectableByUser:1,Program=CodingHpNames:6|ProgramSelectableByUser:true";

        /// <summary>
        /// One parser is shared by every test. The factory hands out the QR variant for this
        /// PairingType.
        /// </summary>
        private static readonly IConfigFileParser Parser =
            new ConfigFileParserFactory(new AnswerParserUtils()).GetConfigFileParser(PairingType.QrAcousticPairing);

        [Fact]
        public void DecodesAndMergesBothSidesOfTheAppsBrand()
        {
            AppData.ApplicationBrand = EnumBrand.Brivivia;
            // The right side differs from Left in its side, its name and its VolumeControlSize (4
            // instead of 3). Its program 6 also loses the selectable flag.
            var right = Left.Replace("HiSide=0", "HiSide=1").Replace("HiName=Pure", "HiName=Pure R").Replace("VolumeControlSize=3", "VolumeControlSize=4")
                .Replace("CodingHpNames:6|ProgramSelectableByUser:true", "CodingHpNames:6");

            Assert.Equal(EnumConfigFileMergeStatus.ConfigMergeSuccess, Parser.ParseQrCode(Left + ";" + right, out var config));

            // HiSide 2 is the value expected once sides 0 and 1 are merged. VcStepSize is 4
            // although the left side says 3.
            Assert.Equal(2, config.HiSide);
            Assert.Equal(3, config.Platform);
            Assert.Equal(4, config.VcStepSize);
            Assert.Equal(("Pure", "Pure R"), (config.HiNameLeft, config.HiNameRight));
            // Program 6 ends up not selectable, because only the left side marks it so. Program 1
            // keeps both flags, since both sides set them.
            Assert.Equal(new[] { "1:True:True", "6:False:False" }, config.ProgramList.Select(p => $"{p.ProgramNameLabel}:{p.IsSelectable}:{p.VcAvailable}"));
        }

        [Fact]
        public void RefusesAnotherBrandAndUndecodableText()
        {
            AppData.ApplicationBrand = EnumBrand.Brivivia;

            // A brand mismatch fails on a single side (BrandCode=1) and also when only the second
            // of two sides mismatches (BrandCode=3).
            Assert.Equal(EnumConfigFileMergeStatus.BrandAuthenticationFailed, Parser.ParseQrCode(Left.Replace("BrandCode=0", "BrandCode=1"), out var config));
            Assert.Null(config);
            Assert.Equal(EnumConfigFileMergeStatus.BrandAuthenticationFailed,
                Parser.ParseQrCode(Left + ";" + Left.Replace("HiSide=0", "HiSide=1").Replace("BrandCode=0", "BrandCode=3"), out _));

            // Renaming HiName leaves a required field missing, and two sides with the same HiSide
            // cannot merge. Both give ConfigMergeFailed.
            Assert.Equal(EnumConfigFileMergeStatus.ConfigMergeFailed, Parser.ParseQrCode(Left.Replace("HiName=", "Colour="), out config));
            Assert.Null(config);
            Assert.Equal(EnumConfigFileMergeStatus.ConfigMergeFailed, Parser.ParseQrCode(Left + ";" + Left, out _));
        }

        [Fact]
        public void OneSideIsEnough()
        {
            AppData.ApplicationBrand = EnumBrand.Brivivia;

            // A lone right side is accepted and keeps HiSide 1.
            Assert.Equal(EnumConfigFileMergeStatus.ConfigMergeSuccess, Parser.ParseQrCode(Left.Replace("HiSide=0", "HiSide=1"), out var config));

            Assert.Equal(1, config.HiSide);
            Assert.Equal(2, config.ProgramList.Count);
            // 75 bytes is 25 registers of 3 bytes each, the ConfigRegisters.Bytes shape. The QR
            // parser rejects register input outright.
            Assert.Throws<System.NotSupportedException>(() => Parser.ParseConfigRegisters(new byte[75]));
        }
    }
}
