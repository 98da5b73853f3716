/*
 * Checks, for every slider position from zero up to the sound balance maximum, that the
 * slider-to-device conversions in CommandUtils invert each other for both control shapes and for
 * cross volume. It also checks that the cross volume builder stores the same device value the
 * utility computes.
 */
using Foundation.Core.BusinessLayer;
using Foundation.Core.BusinessLayer.DataStructures.Configuration;
using Foundation.Core.BusinessLayer.HiCommands.Builder;
using Foundation.Core.LegacyTypes;
using Xunit;

namespace Foundation.Core.Tests.HiCommands
{
    public class CommandUtilsTests
    {
        [Fact]
        public void SliderValuesConvertToDeviceValuesAndBackAsTheCrossVolumeBuilderDoes()
        {
            var utils = new CommandUtils();
            var normal = new Program { SoundControlShape = 0 };
            var reversed = new Program { SoundControlShape = 5 };

            // The cross volume round trip is checked only over the sound balance slider range,
            // since both share this loop bound.
            for (var slider = 0; slider <= utils.GetMaxSeekBarValue(EnumSeekBars.SoundBalanceSeekBar); slider++)
            {
                Assert.Equal(slider, utils.GetSoundBalanceSliderValue(utils.GetSoundBalanceValue(slider, normal), 0));
                Assert.Equal(slider, utils.GetSoundBalanceSliderValue(utils.GetSoundBalanceValue(slider, reversed), 5));
                Assert.Equal(slider, utils.GetCrosSliderValue(utils.GetCrosVolumeValue(slider)));
                Assert.Equal(utils.GetCrosVolumeValue(slider), new CrossVolumeHiCommandBuilder().WithCrossSliderVolumeValue((sbyte)slider).Build().Volume);
            }

            // Slider 0 maps to a different device value for shape 0 than for shape 5, which shows
            // the shape argument changes the mapping.
            Assert.Equal(0x08, utils.GetSoundBalanceValue(0, normal));
            Assert.Equal(0x07, utils.GetSoundBalanceValue(0, reversed));
        }
    }
}
