using System;
using Foundation.Core.BusinessLayer.Utilities.Volume;

namespace Foundation.Core.Models
{
    /// <summary>
    /// The slider runs opposite to the position: slider = |position - MaxSteps|. Position 0 maps to
    /// slider MaxSteps, and position MaxSteps maps to slider 0.
    /// </summary>
    public class SoundBalance
    {
        public int Percentage { get; internal set; }
        public int SliderValue { get; internal set; }
        internal byte Position { get; set; }

        /// <summary>
        /// Creates the <see cref="SoundBalance"/> from given percentage.
        /// </summary>
        /// <param name="percentage">Between <see cref="VolumeConstants.MinSoundBalancePercent"/>  and <see cref="VolumeConstants.MaxSoundBalancePercent"/>.</param>
        /// <param name="soundControlShape"><see cref="Program.SoundControlShape"/></param>
        /// <returns></returns>
        public static SoundBalance FromPercentage(int percentage, byte soundControlShape = 0)
        {
            // soundControlShape defaults to 0 and feeds both SliderValue and Position, so pass the
            // active program's shape.
            return new SoundBalance
            {
                Percentage = percentage,
                SliderValue = ToSliderValue(percentage, soundControlShape),
                Position = SoundBalanceConverter.ToPosition(percentage, soundControlShape)
            };
        }

        public static SoundBalance FromSlider(byte sliderValue, byte soundControlShape = 0)
        {
            var percentage = ToPercentage(sliderValue, soundControlShape);
            return new SoundBalance
            {
                Percentage = percentage,
                SliderValue = sliderValue,
                Position = SoundBalanceConverter.ToPosition(percentage, soundControlShape)
            };
        }

        /// <summary>
        /// Keeps the given position byte. SliderValue is derived from the percentage computed for
        /// this shape.
        /// </summary>
        internal static SoundBalance FromPosition(byte position, byte soundControlShape)
        {
            var percentage = SoundBalanceConverter.ToPercent(position, soundControlShape);
            return new SoundBalance
            {
                Percentage = percentage,
                SliderValue = ToSliderValue(percentage, soundControlShape),
                Position = position
            };
        }

        /// <summary>
        /// The sound balance is set to proven driveshaft shape.
        /// Therefore we need to map the min index of the shape to a slider position of 0
        /// </summary>
        private static byte ToSliderValue(int percentage, byte soundControlShape)
        {
            // Math.Abs mirrors positions that fall on either side of MaxSteps, and the byte cast
            // keeps only the low 8 bits.
            return (byte)Math.Abs(SoundBalanceConverter.ToPosition(percentage, soundControlShape) - SoundBalanceConverter.MaxSteps);
        }

        /// <summary>
        /// The sound balance is set to proven driveshaft shape.
        /// Therefore we need to map the min index of the shape to a slider position of 0
        /// </summary>
        private static int ToPercentage(byte sliderValue, byte soundControlShape)
        {
            // Mirrors the slider back to a position with the same formula before converting to
            // percent.
            return SoundBalanceConverter.ToPercent((byte)Math.Abs(sliderValue - SoundBalanceConverter.MaxSteps), soundControlShape);
        }
    }
}
