/*
 * Tests VersionChecker comparisons, VersionInfo equality, MaskModeInformation channel gains,
 * FirmwareVolumeManager resolved from the Autofac-backed locator, and fault logging by
 * AsFireAndForget. The manager and logging tests join the "Locator" and "Log" collections, which
 * xUnit does not run in parallel with other tests in the same collection. This matters because
 * both rely on shared global state.
 */
using Foundation.Core.BusinessLayer.DataStructures.Configuration;
using Foundation.Core.BusinessLayer.Locator;
using Foundation.Core.BusinessLayer.Logger;
using Foundation.Core.BusinessLayer.Manager;
using Foundation.Core.BusinessLayer.ServiceLocator;
using Foundation.Core.BusinessLayer.Utilities.FirmwareVersion;
using Foundation.Core.Models;
using Xunit;

namespace Foundation.Core.Tests.Volumes
{
    public class FirmwareVersionTests
    {
        [Fact]
        public void VersionCheckerComparesAgainstTheBenchmarkAndIgnoresMissingParts()
        {
            var benchmark = new Version("6.2");
            // The result describes the second version against the benchmark. Missing parts count
            // as zero, so 6.2 equals 6.2.0.0. Parts compare as numbers, so 6.10 is higher than 6.2
            // and 6.1.9 is lower.
            Assert.Equal(VersionChecker.CompareResult.IsTheSame, VersionChecker.CompareVersions(benchmark, new Version(6, 2, 0, 0)));
            Assert.Equal(VersionChecker.CompareResult.IsHigher, VersionChecker.CompareVersions(benchmark, new Version(6, 10)));
            Assert.Equal(VersionChecker.CompareResult.IsLower, VersionChecker.CompareVersions(benchmark, new Version(6, 1, 9)));
            Assert.Throws<ArgumentNullException>(() => VersionChecker.CompareVersions(null, benchmark));
            Assert.Throws<ArgumentNullException>(() => VersionChecker.CompareVersions(benchmark, null));

            var same = new Version(6, 2);
            // On equal versions, GetLowerVersion returns the first argument and GetHigherVersion
            // returns the second, checked by reference.
            Assert.Same(benchmark, VersionChecker.GetLowerVersion(benchmark, same));
            Assert.Same(same, VersionChecker.GetHigherVersion(benchmark, same));
            Assert.Same(benchmark, VersionChecker.GetLowerVersion(new Version(7, 0), benchmark));
        }

        [Fact]
        public void VersionInfosAreEqualOnlyWithAllFourVersions()
        {
            VersionInfo Info(string ruleSet) =>
                new VersionInfo(new Version(6, 2), new Version(1, 0), new Version(2, 0), new Version(ruleSet), Platform.D11);

            Assert.True(Info("3.0").Equals(Info("3.0.0.0")));
            Assert.False(Info("3.0").Equals(Info("3.1")));
        }

        [Fact]
        public void MaskModeAddsTheOffsetsOfItsChannelCountWithinTheGainRange()
        {
            // Twenty gains of 1.0, with the fourth raised to 63. The mode value 5 gives 4
            // channels, while mode 0 gives all 20.
            var gains = Enumerable.Repeat(1.0, 20).ToArray();
            gains[3] = 63;
            var maskMode = new MaskModeInformation(5, gains);

            Assert.Equal(4, maskMode.NumberOfChannels);
            // In the result the third gain becomes 0 while 63 is kept unchanged.
            Assert.Equal(new[] { 1.0, 1, 0, 63, 1 }, maskMode.CalculateMaskModeChannelGain().Take(5));
            Assert.Equal(20, new MaskModeInformation(0, gains).NumberOfChannels);
            // The gain array must hold 20 entries, and mode 8 lies outside the accepted range.
            Assert.Throws<ArgumentException>(() => new MaskModeInformation(5, new double[19]));
            Assert.Throws<ArgumentOutOfRangeException>(() => new MaskModeInformation(8, gains));
        }
    }

    [Collection("Locator")]
    public class FirmwareVolumeManagerTests
    {
        [Fact]
        public void ManagerFromTheContainerPicksTheStateOfTheConfiguredFirmwareOrTheBehavior()
        {
            var locator = new AutofacLocatorService();
            // Registered as a singleton, so both resolves return the same instance.
            new LocatorBasicServiceCollectionAdapter(locator).RegisterSingleton<IFirmwareVolumeManager, FirmwareVolumeManager>();
            locator.Build();
            var manager = locator.Resolve<IFirmwareVolumeManager>();
            Assert.Same(manager, locator.Resolve<IFirmwareVolumeManager>());

            // With no firmware configured, the default behaviour decides: above 6.2 gives maximum
            // 15, medium 7 and no explicit mute.
            manager.SetDefaultBehavior(VolumeManagerBehavior.HigherThan_6_2);
            Assert.Equal((byte)15, manager.GetMaximumVolumeForFirmwareVersion());
            Assert.Equal((byte)7, manager.GetMediumVolumeForFirmwareVersion());
            Assert.False(manager.ExplicitMuteRequired());

            // A configured 6.1.9 overrides the default: maximum 16, medium 8, mute required.
            manager.ConfigureFirmwareVersion(new Version(6, 1, 9, 0));
            Assert.Equal((byte)16, manager.GetMaximumVolumeForFirmwareVersion());
            Assert.Equal((byte)8, manager.GetMediumVolumeForFirmwareVersion());
            Assert.True(manager.ExplicitMuteRequired());

            // 6.2 itself does not need an explicit mute, and 5.9 does.
            manager.ConfigureFirmwareVersion(new Version(6, 2));
            Assert.False(manager.ExplicitMuteRequired());
            manager.ConfigureFirmwareVersion(new Version(5, 9));
            Assert.True(manager.ExplicitMuteRequired());

            // After the reset, the default behaviour applies again.
            manager.ResetConfiguredFirmwareVersion();
            manager.SetDefaultBehavior(VolumeManagerBehavior.LowerThan_6_2);
            Assert.Equal((byte)16, manager.GetMaximumVolumeForFirmwareVersion());
            Assert.True(manager.ExplicitMuteRequired());
        }
    }

    [Collection("Log")]
    public class TaskExtensionTests
    {
        private class Output : IOutput
        {
            public readonly List<LogMessage> Messages = new List<LogMessage>();
            public void Write(LogMessage message) => Messages.Add(message);
        }

        [Fact]
        public void FireAndForgetLogsTheFaultOfTheTask()
        {
            var output = new Output();
            // Log is static, so it is set up with the output channel and its output is replaced by
            // the capturing one.
            Log.Initialize(LogChannels.Output);
            Log.Instance.Output = output;

            // The task is already faulted, and the assertion right after expects the exception to
            // have been logged when the call returns.
            Task.FromException(new InvalidOperationException("lost")).AsFireAndForget();

            Assert.Contains(output.Messages, m => m.Type == LogMessageType.Exception && m.Content.Contains("lost"));
        }
    }
}
