/*
 * Tests conversions between percentage, slider value and device position for the hearing volume
 * models and their converters. Positions mostly run against the slider, so position 0 is the
 * loudest. D10 firmware below 6.2.3 uses 16 slider steps and asks for mute commands, while other
 * platforms, later firmware or no version use 15 steps. Sound balance and CROS volume encode
 * positions as 4-bit two's complement, and streaming volume spans 20 positions. The class joins
 * the "Log" collection.
 */
using Foundation.Core.BusinessLayer.DataStructures.Configuration;
using Foundation.Core.BusinessLayer.Utilities;
using Foundation.Core.BusinessLayer.Utilities.Volume;
using Foundation.Core.Models;
using Xunit;
using HaVolume = Foundation.Core.Models.Volume;

namespace Foundation.Core.Tests.Volumes
{
    // The converters log their errors through the static Log.
    [Collection("Log")]
    public class VolumeConversionTests
    {
        /// <summary>
        /// The two sides of the 6.2.3 firmware boundary.
        /// </summary>
        private static readonly Version Below623 = new Version(6, 2, 2, 0);
        private static readonly Version From623 = new Version(6, 2, 3, 0);

        [Fact]
        public void FirmwareThatNeedsAnExplicitMuteUses16StepsAndMutesAtZero()
        {
            // Below 6.2.3 on D10, 100% is slider 16 and position 0, and it needs an unmute.
            var loudest = HaVolume.FromPercentage(100, Platform.D10, Below623);
            Assert.Equal((byte)0, loudest.Position);
            Assert.Equal(16, loudest.SliderValue);
            Assert.Equal(ReceiverMute.RequiresToUnmute, loudest.ReceiverState);

            // Slider 8 of 16 is 50%, at position 16 − 8 = 8.
            var half = HaVolume.FromSlider(8, Platform.D10, Below623);
            Assert.Equal(50, half.Percentage);
            Assert.Equal((byte)8, half.Position);

            // 0% becomes slider 0 and position 15, not 16; silence comes from the mute command.
            var muted = HaVolume.FromPercentage(0, Platform.D10, Below623);
            Assert.Equal(ReceiverMute.RequiresToMute, muted.ReceiverState);
            Assert.Equal(0, muted.SliderValue);
            Assert.Equal((byte)15, muted.Position);

            // Going back from slider 0 keeps 0% and the mute request.
            var mutedBySlider = HaVolume.FromSlider((byte)muted.SliderValue, Platform.D10, Below623);
            Assert.Equal(0, mutedBySlider.Percentage);
            Assert.Equal(ReceiverMute.RequiresToMute, mutedBySlider.ReceiverState);
        }

        [Fact]
        public void FirmwareFrom623AndOtherPlatformsUse15StepsWithoutMuteChange()
        {
            // D10 at 6.2.3, D11 below it, and D10 with no version all use 15 steps. There, 0% is
            // position 15 with no mute change and 100% is slider 15.
            foreach (var (platform, version) in new[] { (Platform.D10, From623), (Platform.D11, Below623), (Platform.D10, null) })
            {
                var silent = HaVolume.FromPercentage(0, platform, version);
                Assert.Equal(ReceiverMute.RequiresNoMuteChange, silent.ReceiverState);
                Assert.Equal((byte)15, silent.Position);
                Assert.Equal(0, silent.SliderValue);
                Assert.Equal(15, HaVolume.FromPercentage(100, platform, version).SliderValue);
            }

            // Position 0 reads back as 100% and slider 15.
            var fromDevice = HaVolume.FromPosition(0, ReceiverMute.RequiresNoMuteChange, Platform.D10, From623);
            Assert.Equal(100, fromDevice.Percentage);
            Assert.Equal(15, fromDevice.SliderValue);
        }

        [Fact]
        public void VolumeWithAMaximumValueMutesFrom16Steps()
        {
            // The overload taking a maximum value follows the same split: 16 steps mute at 0%, 15
            // do not.
            Assert.Equal(ReceiverMute.RequiresToMute, HaVolume.FromPercentage(0, 16).ReceiverState);
            Assert.Equal(ReceiverMute.RequiresNoMuteChange, HaVolume.FromPercentage(0, 15).ReceiverState);

            // Slider 16 of 16 is 100% at position 0, with an unmute.
            var loudest = HaVolume.FromSlider(16, 16);
            Assert.Equal(100, loudest.Percentage);
            Assert.Equal((byte)0, loudest.Position);
            Assert.Equal(ReceiverMute.RequiresToUnmute, loudest.ReceiverState);
        }

        [Fact]
        public void VolumeHelperRejectsValuesOutsideItsRange()
        {
            // 101% and −1% are rejected, and position 16 is out of range for 15-step firmware.
            Assert.Throws<ArgumentOutOfRangeException>(() => VolumeHelper.ToPosition(101, Platform.D10, From623));
            Assert.Throws<ArgumentOutOfRangeException>(() => VolumeHelper.ToPosition(-1, 15));
            Assert.Throws<ArgumentOutOfRangeException>(() => VolumeHelper.ToPercent(16, Platform.D10, From623));
            // D9 below 6.2.3 throws HearingAidMustBeMutedException for 0%, yet reads position 16
            // as 0%.
            Assert.Throws<HearingAidMustBeMutedException>(() => VolumeHelper.ToPosition(0, Platform.D9, Below623));
            Assert.Equal(0, VolumeHelper.ToPercent(16, Platform.D9, Below623));
        }

        [Fact]
        public void SharedVolumeConverterAsksForAMuteCommandBelow623()
        {
            // From 6.2.3, 0% maps to 15. Below it, 50% maps to 8 and back, but 0% throws to tell
            // the caller to send a mute command.
            Assert.Equal((byte)15, VolumeConverter.PercentToVolumePosition(From623, 0));
            Assert.Equal((byte)8, VolumeConverter.PercentToVolumePosition(Below623, 50));
            Assert.Equal(50, VolumeConverter.VolumePositionToPercent(Below623, 8));
            Assert.Equal(100, VolumeConverter.VolumePositionToPercent(From623, 0));
            Assert.Throws<VolumeConverter.SendReceiverMuteCommandException>(() => VolumeConverter.PercentToVolumePosition(Below623, 0));
        }

        [Fact]
        public void SoundBalanceIsA4BitTwosComplementAndShape5ReversesIt()
        {
            // With shape 0, 100% is 8 (−8 as a 4-bit two's complement) and 0% is 7 (+7). Shape 5
            // swaps the two.
            Assert.Equal((byte)8, SoundBalanceConverter.ToPosition(100, 0));
            Assert.Equal((byte)7, SoundBalanceConverter.ToPosition(0, 0));
            Assert.Equal((byte)7, SoundBalanceConverter.ToPosition(100, 5));
            Assert.Equal((byte)8, SoundBalanceConverter.ToPosition(0, 5));
            Assert.Equal(100, SoundBalanceConverter.ToPercent(8, 0));
            Assert.Equal(0, SoundBalanceConverter.ToPercent(7, 0));
            Assert.Equal(100, SoundBalanceConverter.ToPercent(7, 5));
            Assert.Equal(0, SoundBalanceConverter.ToPercent(8, 5));

            Assert.Throws<ArgumentOutOfRangeException>(() => SoundBalanceConverter.ToPosition(101, 0));
            Assert.Throws<ArgumentOutOfRangeException>(() => SoundBalanceConverter.ToPercent(16, 0));
        }

        [Fact]
        public void SoundBalanceModelKeepsItsPercentageThroughTheSlider()
        {
            foreach (var percentage in new[] { 0, 100 })
            {
                // Both ends, 0 and 100, survive a round trip through the slider and through the
                // position with shape 0.
                var balance = SoundBalance.FromPercentage(percentage);
                Assert.Equal(percentage, SoundBalance.FromSlider((byte)balance.SliderValue).Percentage);
                Assert.Equal(balance.Position, SoundBalance.FromPosition(balance.Position, 0).Position);
                Assert.Equal(percentage, SoundBalance.FromPosition(balance.Position, 0).Percentage);
            }
        }

        [Fact]
        public void StreamingVolumeSpans20PositionsAndCountsMutedAsZero()
        {
            // 0–100% spread over positions 0–19; for example 90% gives 18.
            Assert.Equal((byte)0, StreamingVolumeConverter.ToPosition(0));
            Assert.Equal((byte)19, StreamingVolumeConverter.ToPosition(100));
            Assert.Equal((byte)18, StreamingVolumeConverter.ToPosition(90));
            Assert.Equal(100, StreamingVolumeConverter.ToPercent(19));
            Assert.Equal(0, StreamingVolumeConverter.ToPercent(0));

            // Position 18 with no mute is reported as position 19 and 100%. The muted flag forces
            // 0% whatever the position.
            var loudest = StreamingVolume.FromPosition(18, false);
            Assert.Equal((byte)19, loudest.Position);
            Assert.Equal(100, loudest.Percentage);
            Assert.Equal(0, StreamingVolume.FromPosition(18, true).Percentage);
            Assert.Equal(100, StreamingVolume.FromSlider(19).Percentage);

            Assert.Throws<ArgumentOutOfRangeException>(() => StreamingVolumeConverter.ToPosition(101));
            Assert.Throws<ArgumentOutOfRangeException>(() => StreamingVolumeConverter.ToPercent(20));
        }

        [Fact]
        public void TinnitusVolumeRunsItsPositionAgainstTheSlider()
        {
            // Tinnitus position runs against the slider: 100% is position 0 and slider 15, and
            // slider 0 is position 15.
            var loudest = TinnitusVolume.FromPercentage(100);
            Assert.Equal((byte)0, loudest.Position);
            Assert.Equal(15, loudest.SliderValue);
            var silent = TinnitusVolume.FromSlider(0);
            Assert.Equal(0, silent.Percentage);
            Assert.Equal((byte)15, silent.Position);
            Assert.Equal(100, TinnitusVolume.FromPosition(0).Percentage);

            Assert.Throws<ArgumentOutOfRangeException>(() => TinnitusVolumeConverter.ToPosition(-1));
            Assert.Throws<ArgumentOutOfRangeException>(() => TinnitusVolumeConverter.ToPercent(16));
        }

        [Fact]
        public void CrosVolumeSendsTheSliderLess8AsTwosComplement()
        {
            // The position is the slider minus 8 as 4-bit two's complement. Slider 15 gives 7,
            // slider 0 gives −8, stored as 8, and slider 8 gives 0.
            var loudest = CrosVolume.FromPercentage(100);
            Assert.Equal(15, loudest.SliderValue);
            Assert.Equal((byte)7, loudest.Position);
            var silent = CrosVolume.FromPercentage(0);
            Assert.Equal(0, silent.SliderValue);
            Assert.Equal((byte)8, silent.Position);

            var middle = CrosVolume.FromSlider(8);
            Assert.Equal((byte)0, middle.Position);
            // Reading back, position 0 is slider 8, position 7 is 100% and position 8 is 0%.
            Assert.Equal(8, CrosVolume.FromPosition(0, null).SliderValue);
            Assert.Equal(100, CrosVolume.FromPosition(7, null).Percentage);
            Assert.Equal(0, CrosVolume.FromPosition(8, null).Percentage);

            // Setting Percentage alone leaves Position unchanged; UpdatePosition recomputes it, so
            // 100% becomes 7.
            middle.Percentage = 100;
            middle.UpdatePosition(new Version(1, 0));
            Assert.Equal((byte)7, middle.Position);

            Assert.Throws<ArgumentOutOfRangeException>(() => CrosVolumeConverter.PositionToPercent(16, null));
            Assert.Throws<ArgumentOutOfRangeException>(() => CrosVolume.FromPercentage(101));
        }

        [Fact]
        public void MicrophoneVolumeIsAnAttenuationOf16Positions()
        {
            // Microphone position is an attenuation: 100% is position 0 and slider 15, and slider
            // 0 is position 15.
            var loudest = MicrophoneVolume.FromPercentage(100);
            Assert.Equal((byte)0, loudest.Position);
            Assert.Equal(15, loudest.SliderValue);
            Assert.Equal((byte)15, MicrophoneVolume.FromSlider(0).Position);
            Assert.Equal(0, MicrophoneVolume.FromPosition(15).Percentage);
            Assert.Equal(100, MicrophoneVolume.FromPosition(0).Percentage);

            Assert.Throws<ArgumentOutOfRangeException>(() => MicrophoneVolumeConverter.ToPercent(16));
            Assert.Throws<ArgumentOutOfRangeException>(() => MicrophoneVolume.FromPercentage(-1));
        }
    }
}
