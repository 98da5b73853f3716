/*
 * Tests the brand, platform and program-name-label parsers and the program-name-to-Pnl translator
 * against fixed tables of expected values. The parser classes are internal, so BuildContainer
 * finds them by name through reflection and registers them with Autofac under their public
 * interfaces, once for the whole class. The translator is built per brand over a DispatchProxy
 * configuration of type BrandSettings. Static helpers such as ProgramNameLabels.ToLabel and
 * Brands.ToBrand are checked alongside the resolved parsers.
 */
namespace Foundation.Core.Tests.Parsers
{
    using System;
    using Foundation.Core.Internals.Exceptions;
    using System.Reflection;
    using Autofac;
    using Foundation.Core.BusinessLayer.Configuration;
    using Foundation.Core.BusinessLayer.DataStructures;
    using Foundation.Core.BusinessLayer.DataStructures.Configuration;
    using Foundation.Core.BusinessLayer.DBManager;
    using Foundation.Core.BusinessLayer.PnlMapping;
    using Foundation.Core.Contracts;
    using Foundation.Core.Models;
    using Xunit;

    /// <summary>
    /// Grouped with the Log tests, and xUnit runs one collection's tests one after another.
    /// </summary>
    [Collection("Log")]
    public class BrandsAndLabelsTests
    {
        /// <summary>The parsers as FoundationBase registers them (they are internal to Foundation.Core).</summary>
        private static readonly IContainer Container = BuildContainer();

        private static IContainer BuildContainer()
        {
            // Passing true to GetType makes a missing type throw, so the static initializer of
            // this class fails instead of registering a null type.
            Type Internal(string name) => typeof(IBrandParser).Assembly.GetType("Foundation.Core.Internals.Parser." + name, true);
            var builder = new ContainerBuilder();
            builder.RegisterType(Internal("PlatformParser")).As<IPlatformParser>();
            builder.RegisterType(Internal("ProgramNameLabelParser")).As<IProgramNameLabelParser>();
            // BrandParser is registered as a single instance under both interfaces, so both
            // resolve to the same object; the other two parsers keep Autofac's default of a new
            // instance per resolve.
            builder.RegisterType(Internal("BrandParser")).As<IInternalBrandParser>().As<IBrandParser>().SingleInstance();
            return builder.Build();
        }

        private static ProgramNameToPnlTranslator Translator(EnumBrand brand)
        {
            // DispatchProxy.Create returns an object that implements the configuration interface
            // and routes its calls to BrandSettings; casting through object reaches the proxy
            // instance so its Brand can be set.
            var settings = DispatchProxy.Create<IFoundationConfigurationManager, BrandSettings>();
            ((BrandSettings)(object)settings).Brand = brand;
            return new ProgramNameToPnlTranslator(settings);
        }

        [Fact]
        public void MapsProgramNamesToPnlPerBrandAndFirmwareAndLabelsBack()
        {
            var labels = Container.Resolve<IProgramNameLabelParser>();
            var brivivia = Translator(EnumBrand.Brivivia);
            var torronix = Translator(EnumBrand.Torronix);

            Assert.Equal(24, brivivia.TranslateNameToPnl(ProgramName.HomeListening));
            // The firmware string selects the mapping: for the same brand and program, "6.2" gives
            // 28 and "7.0" gives 10.
            Assert.Equal(28, torronix.TranslateNameToPnl(ProgramName.HomeListening, "6.2"));
            Assert.Equal(28, Translator(EnumBrand.AudioService).TranslateNameToPnl(ProgramName.HomeListening));
            Assert.Equal(10, torronix.TranslateNameToPnl(ProgramName.HomeListening, "7.0"));
            // -1 marks a program that has no Pnl for this brand, and no exception is thrown.
            Assert.Equal(-1, brivivia.TranslateNameToPnl(ProgramName.EarProtection));
            // Firmware text that is not a version number throws ArgumentException.
            Assert.Throws<ArgumentException>(() => brivivia.TranslateNameToPnl(ProgramName.Music, "seven"));

            // FromBrandedPlatform is the reverse lookup; several pairs here undo the translations
            // above, such as D10 with 24 giving back HomeListening.
            Assert.Equal(ProgramNameLabel.HomeListening, labels.FromBrandedPlatform(Platform.D10, 24, Brand.Brivivia));
            Assert.Equal(ProgramNameLabel.HomeListening, labels.FromBrandedPlatform(Platform.D10, 28, Brand.AudioService));
            Assert.Equal(ProgramNameLabel.HomeListening, labels.FromBrandedPlatform(Platform.D11, 10, Brand.AudioService));
            // The same platform and number give different labels for different brands, so the
            // brand is part of the key.
            Assert.Equal(ProgramNameLabel.PhoneTeleCoilMicrophone, labels.FromBrandedPlatform(Platform.D9, 4, Brand.Siemens));
            Assert.Equal(ProgramNameLabel.PhoneT, labels.FromBrandedPlatform(Platform.D9, 4, Brand.Rexton));
            // An unmapped number and an unknown platform both give Unknown rather than throwing.
            Assert.Equal(ProgramNameLabel.Unknown, labels.FromBrandedPlatform(Platform.D10, 12, Brand.Brivivia));
            Assert.Equal(ProgramNameLabel.Unknown, labels.FromBrandedPlatform(Platform.Unknown, 1, Brand.Brivivia));
            Assert.Equal(ProgramNameLabel.PhoneT, ProgramNameLabels.ToLabel(Platform.D10, 4, Brand.AudioService));
        }

        [Fact]
        public void FindsBrandsFromTheirIdentifiers()
        {
            var brands = Container.Resolve<IBrandParser>();
            var internalBrands = Container.Resolve<IInternalBrandParser>();

            Assert.Same(brands, internalBrands);
            // The two identifier lookups treat missing entries differently: an identifier with no
            // brand gives Unknown, but a brand with no identifier throws
            // ArgumentOutOfRangeException.
            Assert.Equal(Brand.Vibe, brands.FromUniqueBrandIdentifier(24));
            Assert.Equal(Brand.Unknown, brands.FromUniqueBrandIdentifier(99));
            Assert.Equal((byte)1, brands.GetBrandIdentifier(Brand.Rexton));
            Assert.Throws<ArgumentOutOfRangeException>(() => brands.GetBrandIdentifier(Brand.Dorridor));

            // Company code 12 gives different brands on D10 and D9Plus, so the platform is part of
            // the lookup.
            Assert.Equal(Brand.Neutral, internalBrands.FromPlatformCompanyCode(Platform.D10, 12, BrandInformationSource.Manufacturer));
            Assert.Equal(Brand.Hulc, internalBrands.FromPlatformCompanyCode(Platform.D9Plus, 12, BrandInformationSource.Manufacturer));
            Assert.Equal(Brand.Amplifon, internalBrands.FromPlatformCompanyCode(Platform.D12, 9, BrandInformationSource.Manufacturer));
            // An unknown platform throws here rather than returning Unknown.
            Assert.Throws<ArgumentOutOfRangeException>(() => internalBrands.FromPlatformCompanyCode(Platform.Unknown, 0, BrandInformationSource.Manufacturer));
            // Manufacturer strings that contain punctuation are recognised, and a string that
            // matches nothing gives Unknown.
            Assert.Equal(Brand.AM, internalBrands.FromManufacturerString("A&M"));
            Assert.Equal(Brand.HearDotCom, internalBrands.FromManufacturerString("hear.com"));
            Assert.Equal(Brand.Unknown, internalBrands.FromManufacturerString("Nobody"));
            Assert.Equal(BrandType.BrandX, internalBrands.GetBrandType(Brand.AudioService));

            Assert.Equal(Brand.Evvidor, Brands.ToBrand(Platform.D10, 1, BrandInformationSource.Manufacturer));
            Assert.Equal(Brand.AM, Brands.ConvertFromManufacturerString("A&M"));
            Assert.Equal(BrandType.BrandA, Brands.GetBrandType(Brand.Vibe));
        }

        [Fact]
        public void FindsPlatformsFromTheirSystemIds()
        {
            var platforms = Container.Resolve<IPlatformParser>();

            // 0x10 maps to no platform, and FromSysId reports that by throwing
            // UnknownSysIdException.
            Assert.Equal(Platform.D9Plus, platforms.FromSysId(0x12));
            Assert.Equal(Platform.D10, platforms.FromSysId(0x14));
            Assert.Equal(Platform.D11, platforms.FromSysId(0x15));
            Assert.Throws<UnknownSysIdException>(() => platforms.FromSysId(0x10));
        }
    }
}
