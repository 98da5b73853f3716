/*
 * Runs commands end to end through the pipeline against a simulated hearing aid and checks what
 * the get commands read back after the set commands ran. Each test enqueues sets and gets together
 * as one ordered batch, waits for exactly the number of per-side callbacks the batch produces,
 * then reads results per side through the client. Entries written into the simulated aid's state
 * beforehand supply the values that commands with no matching set command report.
 */
using Foundation.Core.BusinessLayer;
using Foundation.Core.BusinessLayer.DataStructures.ClassBasedFrequencyShaping;
using Foundation.Core.BusinessLayer.DataStructures.Configuration;
using Foundation.Core.BusinessLayer.DataStructures.ExtendedDataCollection;
using Foundation.Core.BusinessLayer.DataStructures.NaturalFocus;
using Foundation.Core.BusinessLayer.DataStructures.OwnVoiceDetection;
using Foundation.Core.BusinessLayer.HiCommands;
using Foundation.Core.BusinessLayer.HiCommands.Builder;
using Foundation.Core.BusinessLayer.HiCommands.HiCommandImplementations;
using Foundation.Core.Models;
using Xunit;
using HiConfiguration = Foundation.Core.BusinessLayer.DataStructures.Configuration.Configuration;

namespace Foundation.Core.Tests.HiCommands
{
    [Collection("Log")] // the pipeline logs through the static Log
    public class HiCommandJobTests
    {
        [Fact]
        public void ControlCommandsSetAndReadBackPerSideInOrder()
        {
            var client = new HiCommandClient();
            client.Connect(HiCommandChannels.BasicControlCommand, 1);
            var system = client.System;
            // Only bands 1 and 4 are set; the get later returns this same dictionary instance.
            var equalizer = new Dictionary<EnumFourBandEqualizer, int> { [EnumFourBandEqualizer.Band1] = -2, [EnumFourBandEqualizer.Band4] = 3 };
            // The second volume command targets the left side only, so after both run the left
            // reads 3 and the right keeps 12.
            var sets = new IHiCommand[]
            {
                new VolumeHiCommand(system.Left, system.Right, 12, SoundIndicator.Beep),
                new VolumeHiCommand(system.Left, null, 3, SoundIndicator.NoBeep),
                new ProgramHiCommandBuilder().ForHearingSystem(system).WithProgramIdValue(2).WithSoundIndicator().Build(),
                new SoundBalanceHiCommand(system.Left, system.Right, SoundIndicator.NoBeep, 5),
                new FourBandEqualizerHiCommandBuilder().ForHearingSystem(system).WithFourBandEqualizerValue(equalizer).Build(),
                new MicMuteHiCommandBuilder().ForHearingSystem(system).WithMicMuteValue(true).Build(),
                new StandByHiCommand(system.Left, system.Right, true, SoundIndicator.Beep)
            };
            var gets = new IHiCommand[]
            {
                new GetVolumeHiCommand(system.Left, system.Right),
                new GetProgramHiCommand(system.Left, system.Right),
                new GetSoundBalanceHiCommand(system.Left, system.Right),
                new GetFourBandEqualizerHiCommand(system.Left, system.Right),
                new GetMicMuteHiCommand(system.Left, system.Right),
                new GetStandByHiCommand(system.Left, system.Right)
            };

            client.Enqueue(sets.Concat(gets).ToArray());
            // 25 callbacks: the two-sided volume, program, sound balance, equalizer, mic mute and
            // stand-by sets give 2 each (12), the left-only volume gives 1, and the six gets give
            // 2 each (12), so 12 + 1 + 12 = 25.
            client.WaitFor(25);

            // Distinct collapses the left and right reports of a command, so the order of first
            // reports must match the enqueue order.
            var order = client.Processed.Select(p => p.ProcessedCommand).Distinct().ToList();
            Assert.Equal(sets.Concat(gets), order);
            Assert.Equal((byte)3, client.Result(gets[0], Side.Left));
            Assert.Equal((byte)12, client.Result(gets[0], Side.Right));
            Assert.Equal((byte)2, client.Result(gets[1], Side.Right));
            Assert.Equal((byte)5, client.Result(gets[2], Side.Left));
            // Same asserts reference identity: the aid hands back the dictionary object it was
            // given.
            Assert.Same(equalizer, client.Result(gets[3], Side.Right));
            Assert.Equal(true, client.Result(gets[4], Side.Left));
            Assert.Equal(true, client.Result(gets[5], Side.Right));
        }

        [Fact]
        public void SettingsPerProgramAndFeatureAreStoredAndRead()
        {
            var client = new HiCommandClient();
            var hearingAid = client.Connect(HiCommandChannels.AdvancedControlCommand, 1);
            var system = client.System;
            var p1 = new Program { Id = ProgramId.P1 };
            var p2 = new Program { Id = ProgramId.P2 };
            var offsets = new ClassBasedFrequencyOffsetDto { Music = new Dictionary<ClassBasedFrequencyBands, int>() };
            // No command here sets baby boomer availability, so it is written directly into the
            // left side's state under a key suffixed with the program.
            hearingAid.State(Side.Left)["BabyBoomerAvailable@P1"] = true;
            // Every command here addresses the left side only, so each produces exactly one
            // callback.
            var commands = new IHiCommand[]
            {
                new SetTinnitusAvailabilityHiCommandBuilder().ForHearingAid(system.Left).ForProgram(p1).Activate().Build(),
                new SetTinnitusMasterGainHiCommand(system.Left, null, p1, 20),
                new TinnitusHiCommand(system.Left, null, 7, SoundIndicator.NoBeep),
                new SetCbfsEnableHiCommandBuilder().ForHearingAid(system.Left).Enable().Build(),
                new SetCbfsGainOffsetHiCommandBuilder().ForHearingAid(system.Left).WithClassBasedFrequencyOffsetDto(offsets).Build(),
                new SetBabyBoomerEnabledHiCommandBuilder().ForHearingAid(system.Left).WithBabyBoomerEnableValue(2).Build(),
                new SetOvdStrengthHiCommandBuilder().ForHearingAid(system.Left).WithDetectionStrength(OvdStrength.Set4).Build(),
                new SetNaturalFocusStrengthPresetHiCommandBuilder().ForHearingAid(system.Left).WithNaturalFocus(NaturalFocusStrengthPreset.Step09).Build(),
                new SetMsbmDirectionHiCommandBuilder().ForHearingAid(system.Left).WithDirection(3).Build()
            };
            var gets = new IHiCommand[]
            {
                new GetTinnitusAvailabilityHiCommandBuilder().ForHearingAid(system.Left).ForProgram(p1).Build(),
                new GetTinnitusAvailabilityHiCommandBuilder().ForHearingAid(system.Left).ForProgram(p2).Build(),
                new GetTinnitusMasterGainHiCommandBuilder().ForHearingAid(system.Left).ForProgram(p1).Build(),
                new GetTinnitusHiCommand(system.Left, null),
                new GetCbfsEnableHiCommandBuilder().ForHearingAid(system.Left).Build(),
                new GetCbfsGainOffsetHiCommandBuilder().ForHearingAid(system.Left).Build(),
                new GetBabyBoomerEnabledHiCommandBuilder().ForHearingAid(system.Left).Build(),
                new GetBabyBoomerAvailableHiCommandBuilder().ForHearingAid(system.Left).ForProgram(ProgramId.P1).Build(),
                new GetOvdStrengthHiCommandBuilder().ForHearingAid(system.Left).Build(),
                new GetNaturalFocusStrengthPresetHiCommandBuilder().ForHearingAid(system.Left).Build(),
                new GetMsbmDirectionHiCommandBuilder().ForHearingAid(system.Left).Build()
            };

            client.Enqueue(commands.Concat(gets).ToArray());
            // 20 callbacks: 9 left-only set commands plus 11 left-only gets.
            client.WaitFor(20);

            Assert.Equal(true, client.Result(gets[0], Side.Left));
            // Tinnitus availability was set for program P1 only, so reading it for P2 completes
            // unsuccessfully rather than returning false.
            Assert.False(client.Processed.Single(p => p.ProcessedCommand == gets[1]).CompletionSuccessful);
            Assert.Equal((byte)20, client.Result(gets[2], Side.Left));
            Assert.Equal((byte)7, client.Result(gets[3], Side.Left));
            Assert.Equal(true, client.Result(gets[4], Side.Left));
            Assert.Same(offsets.Music, ((ClassBasedFrequencyOffsetDto)client.Result(gets[5], Side.Left)).Music);
            // The baby boomer value 2 set above reads back as BabyBoomerMode.Relax.
            Assert.Equal(BabyBoomerMode.Relax, client.Result(gets[6], Side.Left));
            Assert.Equal(true, client.Result(gets[7], Side.Left));
            Assert.Equal(OvdStrength.Set4, client.Result(gets[8], Side.Left));
            Assert.Equal(NaturalFocusStrengthPreset.Step09, client.Result(gets[9], Side.Left));
            // The direction reads back as a plain int, not as a byte like the volume and gain
            // values.
            Assert.Equal(3, client.Result(gets[10], Side.Left));
        }

        [Fact]
        public void IdentityAndStatusAreReadIntoTheirDtos()
        {
            var client = new HiCommandClient();
            var hearingAid = client.Connect(HiCommandChannels.BasicControlCommand, 1);
            var system = client.System;
            // Identity and status values are written into the simulated state beforehand because
            // the commands here only read them; only battery gets a right-side value since only
            // the battery command covers both sides.
            var left = hearingAid.State(Side.Left);
            left["FirmwareVersion"] = new Version(2, 4);
            left["BatteryStatus"] = 80;
            hearingAid.State(Side.Right)["BatteryStatus"] = 35;
            // Data logging and fit packet entries are dictionaries from field name to value, which
            // the get commands carry into the matching fields of their DTOs.
            left["DataLogging"] = new Dictionary<string, object> { ["OverallTime"] = 600u, ["VcChanges"] = 4u };
            left["FitPacket"] = new Dictionary<string, object> { ["PackageNumber"] = 7u };
            left["ConfigurationFile"] = new HiConfiguration
            {
                Brand = Brand.Siemens,
                VcStepSize = 2,
                Programs = new List<Program> { new Program { Id = ProgramId.P0 }, new Program { Id = ProgramId.P1 } }
            };
            var firmware = new GetFirmwareVersionHiCommand(system.Left, null);
            var battery = new BatteryStatusHiCommandBuilder().ForHearingSystem(system).Build();
            var dataLogging = new GetDataLoggingHiCommandBuilder().ForHearingAid(system.Left).Build();
            var fitPacket = new GetFitPacketHiCommandBuilder().ForHearingAid(system.Left).Build();
            var configFile = new GetConfigurationFileHiCommandBuilder().ForHearingAid(system.Left).Build();

            client.Enqueue(firmware, battery, dataLogging, fitPacket, configFile);
            // 6 callbacks: battery covers both sides, the four other commands only the left.
            client.WaitFor(6);

            Assert.Equal(new Version(2, 4), client.Result(firmware, Side.Left));
            Assert.Equal(80, client.Result(battery, Side.Left));
            Assert.Equal(35, client.Result(battery, Side.Right));
            // The result is the command's own DataLoggingDto, filled in place, so its fields can
            // also be checked through the command afterwards.
            Assert.Same(dataLogging.DataLoggingDto, client.Result(dataLogging, Side.Left));
            Assert.Equal(600u, dataLogging.DataLoggingDto.OverallTime);
            Assert.Equal(4u, dataLogging.DataLoggingDto.VcChanges);
            Assert.Equal(7u, ((FitPacketDto)client.Result(fitPacket, Side.Left)).PackageNumber);
            // The configuration file is likewise read through the command's ConfigFileDto;
            // HasProgram is true only for the programs listed in the configuration written above.
            Assert.Equal(Brand.Siemens, configFile.ConfigFileDto.Brand);
            Assert.Equal(2, configFile.ConfigFileDto.VcStepSize);
            Assert.True(configFile.ConfigFileDto.HasProgram(ProgramId.P1));
            Assert.False(configFile.ConfigFileDto.HasProgram(ProgramId.P2));
        }
    }
}
