/*
 * Tests how device configuration registers are parsed into ConfigFile objects and how the left and
 * right sides are merged, across the V2 and V4 layouts chosen by firmware version.
 * ConfigRegisters.Device supplies a register set both as bytes and as hex text, and its Clear and
 * Set calls edit it to provoke particular results. Parsers come either from
 * ConfigFileParserFactory for BLE pairing or from ConfigRegisterParserFactory. Summary turns the
 * fields under test into an anonymous object whose ToString serves as one comparable string.
 */
namespace Foundation.Core.Tests.Parsers
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;
    using Foundation.Core.BusinessLayer.AnswerParser;
    using Foundation.Core.BusinessLayer.Configuration;
    using Foundation.Core.BusinessLayer.DataStructures;
    using Foundation.Core.BusinessLayer.DBManager;
    using Foundation.Core.BusinessLayer.PnlMapping;
    using Foundation.Core.BusinessLayer.ServiceLocator;
    using Xunit;

    [Collection("Log")]
    public class ConfigFileParserTests
    {
        /// <summary>
        /// Static, so one factory with its parse helpers is shared by every test in the class.
        /// </summary>
        private static readonly ConfigFileParserFactory Factory = new ConfigFileParserFactory(new AnswerParserUtils());

        /// <summary>
        /// Every parser from this helper is for BLE pairing; only the firmware string varies.
        /// </summary>
        private static IConfigFileParser Ble(string firmware) => Factory.GetConfigFileParser(PairingType.BlePairing, firmware);

        /// <summary>
        /// An anonymous type's ToString lists each property name and value in declaration order, so
        /// comparing these strings compares every listed field at once. Trailing NUL characters are
        /// trimmed from the name, and each program becomes id:label:active:selectable:vc.
        /// </summary>
        private static object Summary(ConfigFile c) => new
        {
            c.CrcLeft, c.TemplateMajorVersion, c.TemplateMinorVersionLeft, c.ConfigRegisterCount, c.FirmwareMajorVersionLeft,
            c.FirmwareMinorVersionRight, c.BrandCode, c.Platform, c.IntelliLookAvailable, c.BinuaralFitted, c.SmartPairingEnabled,
            c.VcStepSize, c.BatteryTypeLeft, c.Ftbr, c.Fb4H, c.DeviceTypeLeft, c.WlsMasterDeviceRight,
            Name = c.HiNameLeft.TrimEnd('\0'),
            Programs = string.Join(" ", c.ProgramList.Select(p => $"{p.ProgramID}:{p.ProgramNameLabel}:{p.IsActive}:{p.IsSelectable}:{p.VcAvailable}"))
        };

        [Fact]
        public void ParsesD10V2RegistersFromBytesAndHex()
        {
            var registers = ConfigRegisters.Device(5);

            // The same registers parsed from bytes and from hex must give identical summaries.
            var fromBytes = Ble("5.2").ParseConfigRegisters(registers.Bytes);
            var fromHex = Ble("5.2").ParseConfigRegisters(registers.Hex);

            // The expected object lists the same properties in the same order as Summary, because
            // the ToString output depends on that order; for example, two programs read
            // "0:1:True:True:True 1:6:True:False:False".
            Assert.Equal(new
            {
                CrcLeft = 0x123456, TemplateMajorVersion = 2, TemplateMinorVersionLeft = 1, ConfigRegisterCount = 25, FirmwareMajorVersionLeft = 5,
                FirmwareMinorVersionRight = 2, BrandCode = 0, Platform = 3, IntelliLookAvailable = true, BinuaralFitted = true, SmartPairingEnabled = true,
                VcStepSize = 2, BatteryTypeLeft = 2, Ftbr = true, Fb4H = false, DeviceTypeLeft = 1, WlsMasterDeviceRight = true,
                Name = "Pure 7", Programs = "0:1:True:True:True 1:6:True:False:False"
            }.ToString(), Summary(fromBytes).ToString());
            Assert.Equal(Summary(fromBytes).ToString(), Summary(fromHex).ToString());
            // Firmware 5 registers leave the V4-only flags false.
            Assert.False(fromBytes.NeleAvailable);
            Assert.False(fromBytes.OwnVoiceDetectionTraining);
        }

        [Fact]
        public void ParsesD10V4RegistersWithTheV4Flags()
        {
            var registers = ConfigRegisters.Device(6);

            var fromBytes = Ble("6.1").ParseConfigRegisters(registers.Bytes);
            // Parsers for "6.1" and "7.0" must read the same registers the same way, whether given
            // bytes or hex.
            var fromHex = Ble("7.0").ParseConfigRegisters(registers.Hex);

            Assert.Equal(6, fromBytes.FirmwareMajorVersionLeft);
            Assert.True(fromBytes.NeleAvailable);
            Assert.True(fromBytes.OwnVoiceDetectionTraining);
            Assert.True(fromBytes.RfOffInd);
            Assert.Equal(Summary(fromBytes).ToString(), Summary(fromHex).ToString());
        }

        [Fact]
        public void RegisterParsersOfTheOtherFactoryGiveTheSameConfigFile()
        {
            // This factory picks parsers from the firmware string alone, with no pairing type.
            var factory = new ConfigRegisterParserFactory(new AnswerParserUtils(), new NullLogger());
            var registers = ConfigRegisters.Device(6);

            var v4 = factory.GetConfigRegistersParser("6.1").ParseConfigRegisters(registers.Bytes);
            // The "5.2" parser reads the firmware 6 registers into the same summary but leaves
            // NeleAvailable false, so the summary fields are common to both layouts and
            // NeleAvailable is not.
            var v2 = factory.GetConfigRegistersParser("5.2").ParseConfigRegisters(registers.Hex);

            Assert.Equal(Summary(Ble("6.1").ParseConfigRegisters(registers.Bytes)).ToString(), Summary(v4).ToString());
            Assert.True(v4.NeleAvailable);
            Assert.Equal(Summary(v4).ToString(), Summary(v2).ToString());
            Assert.False(v2.NeleAvailable);
            // Firmware "7.2" selects the V4 processor, and "4.0" selects the V2 one.
            Assert.IsType<BusinessLayer.AnswerParser.D10.V4.ConfigFileProcessor>(factory.GetConfigFileProcessor("7.2"));
            Assert.IsType<BusinessLayer.AnswerParser.D10.V2.ConfigFileProcessor>(factory.GetConfigFileProcessor("4.0"));
        }

        [Fact]
        public void WrongLengthGivesNoConfigFile()
        {
            var registers = ConfigRegisters.Device(6);

            foreach (var parser in new[] { Ble("5.0"), Ble("6.0") })
            {
                // 74 bytes, 144 hex characters (72 bytes), or an odd count of 75 characters are
                // not a full register set, and each gives null rather than an exception.
                Assert.Null(parser.ParseConfigRegisters(registers.Bytes.Take(74).ToArray()));
                Assert.Null(parser.ParseConfigRegisters(registers.Hex.Substring(0, 144)));
                Assert.Null(parser.ParseConfigRegisters(registers.Hex.Substring(0, 75)));
            }
        }

        [Fact]
        public void MergesLeftAndRightAndReportsMismatches()
        {
            var parser = Ble("5.2");
            ConfigFile Parse(ConfigRegisters r) => parser.ParseConfigRegisters(r.Bytes);
            EnumConfigFileMergeStatus Merge(ConfigRegisters right, out ConfigFile merged) => parser.MergeConfigFiles(
                new Dictionary<EnumEarSide, ConfigFile> { { EnumEarSide.Left, Parse(ConfigRegisters.Device(5)) }, { EnumEarSide.Right, Parse(right) } },
                out merged);

            // The right side is an edited copy of the left, and this combination of edits still
            // merges successfully.
            Assert.Equal(EnumConfigFileMergeStatus.ConfigMergeSuccess, Merge(ConfigRegisters.Device(5).Clear(5, 20, 4).Set(5, 20, 4, 1).Set(4, 14, 1, 1), out var config));
            Assert.Equal(3, config.Platform);
            Assert.Equal(2, config.VcStepSize);
            Assert.True(config.DesktopMicEnabled);
            Assert.Equal(new[] { 1, 6 }, config.ProgramList.Select(p => p.ProgramNameLabel));

            // Each remaining case edits the right side with a single Set or Clear call, so the
            // returned status names the one check that failed.
            Assert.Equal(EnumConfigFileMergeStatus.PlatformMismatch, Merge(ConfigRegisters.Device(5).Set(4, 0, 8, 4), out _));
            Assert.Equal(EnumConfigFileMergeStatus.BrandCodeMismatch, Merge(ConfigRegisters.Device(5).Set(3, 18, 6, 1), out _));
            Assert.Equal(EnumConfigFileMergeStatus.TemplateVersionMajorMismatch, Merge(ConfigRegisters.Device(5).Set(2, 8, 8, 1), out _));
            Assert.Equal(EnumConfigFileMergeStatus.BinauralFittingMismatch, Merge(ConfigRegisters.Device(5).Clear(4, 22, 1), out _));
            Assert.Equal(EnumConfigFileMergeStatus.ProgramCountMismatch, Merge(ConfigRegisters.Device(5).Set(9, 4, 6, 7), out _));
            Assert.Equal(EnumConfigFileMergeStatus.ProgramActiveMismatch, Merge(ConfigRegisters.Device(5).Clear(8, 23, 1), out _));
        }

        [Fact]
        public void OneSideIsTakenAsItIsAndNoSideFails()
        {
            var parser = Ble("6.0");
            var right = parser.ParseConfigRegisters(ConfigRegisters.Device(6).Bytes);

            // With only one side present, the merge returns that same ConfigFile object rather
            // than a copy.
            Assert.Equal(EnumConfigFileMergeStatus.ConfigMergeSuccess,
                parser.MergeConfigFiles(new Dictionary<EnumEarSide, ConfigFile> { { EnumEarSide.Right, right } }, out var config));
            Assert.Same(right, config);
            Assert.Equal(2, config.ProgramList.Count);

            // An empty dictionary fails the merge and sets the out value to null.
            Assert.Equal(EnumConfigFileMergeStatus.ConfigMergeFailed, parser.MergeConfigFiles(new Dictionary<EnumEarSide, ConfigFile>(), out config));
            Assert.Null(config);

            // These two Clear calls produce a file that the merge reports as NoProgramsFound, even
            // with only one side present.
            var noPrograms = parser.ParseConfigRegisters(ConfigRegisters.Device(6).Clear(7, 4, 6).Clear(8, 4, 6).Bytes);
            Assert.Equal(EnumConfigFileMergeStatus.NoProgramsFound,
                parser.MergeConfigFiles(new Dictionary<EnumEarSide, ConfigFile> { { EnumEarSide.Left, noPrograms } }, out _));
        }

        /// <summary>
        /// This nested class builds a locator, which sets static state, so it joins the Locator
        /// collection instead of the outer class's Log collection.
        /// </summary>
        [Collection("Locator")]
        public class GenericPrograms
        {
            [Fact]
            public void V4MergeAddsTheGenericProgramsWhenIntelliLookIsOn()
            {
                var settings = DispatchProxy.Create<IFoundationConfigurationManager, BrandSettings>();
                var locator = new AutofacLocatorService();
                locator.RegisterInstance(settings);
                locator.RegisterType<ProgramNameToPnlTranslator>().As<IProgramNameToPnlTranslator>().SingleInstance();
                // Build makes this the current locator before any merge below runs.
                locator.Build();
                // The register parsers log through an ILogger, not the static Log, so this test can run beside the Log tests.
                var factory = new ConfigRegisterParserFactory(new AnswerParserUtils(), new NullLogger());
                var parser = factory.GetConfigRegistersParser("6.0");
                // Both sides are parsed from the same registers, so they never disagree and only
                // the V4 merge rules are being tested.
                EnumConfigFileMergeStatus Merge(ConfigRegisters registers, out ConfigFile merged) => factory.GetConfigFileProcessor("6.0").MergeConfigFiles(
                    new Dictionary<EnumEarSide, ConfigFile>
                    {
                        { EnumEarSide.Left, parser.ParseConfigRegisters(registers.Bytes) },
                        { EnumEarSide.Right, parser.ParseConfigRegisters(registers.Bytes) }
                    }, out merged);

                Assert.Equal(EnumConfigFileMergeStatus.ConfigMergeSuccess, Merge(ConfigRegisters.Device(6), out var config));
                // Three generic programs follow the two device programs, with ids 2, 3 and 4 and
                // labels 100 to 102.
                Assert.Equal(new[] { 1, 6, 100, 101, 102 }, config.ProgramList.Select(p => p.ProgramNameLabel));
                Assert.Equal(new[] { 2, 3, 4 }, config.ProgramList.Where(p => p.ProgramType == ProgramType.Generic).Select(p => p.ProgramID));

                // After this Clear only the two device programs remain, so no generic programs are
                // added.
                Assert.Equal(EnumConfigFileMergeStatus.ConfigMergeSuccess, Merge(ConfigRegisters.Device(6).Clear(4, 13, 1), out config));
                Assert.Equal(2, config.ProgramList.Count);

                // Clearing and then setting the same register range leaves registers that the V4
                // merge rejects with ConfigMergeFailed.
                Assert.Equal(EnumConfigFileMergeStatus.ConfigMergeFailed, Merge(ConfigRegisters.Device(6).Clear(7, 4, 6).Set(7, 4, 6, 6), out _));
            }
        }
    }
}
