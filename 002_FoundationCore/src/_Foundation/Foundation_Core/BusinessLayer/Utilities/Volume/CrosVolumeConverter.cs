using System;
using Foundation.Core.Models;

namespace Foundation.Core.BusinessLayer.Utilities.Volume
{
    /// <summary>
    /// CROS volume: a slider of 16 steps whose middle (8) leaves the CROS level unchanged; the hearing aid
    /// takes the slider less 8 as a 4 bit two's complement (see CrossVolumeHiCommandBuilder).
    /// </summary>
    internal static class CrosVolumeConverter
    {
        internal static readonly int MaxSteps = 15;
        private const int SliderCenter = 8;

        public static byte ToSliderValue(int percentage)
        {
            return VolumeHelper.ToSliderValue(percentage, ReceiverMute.RequiresNoMuteChange, MaxSteps);
        }

        public static int ToPercentage(byte sliderValue)
        {
            return VolumeHelper.ToPercentage(sliderValue, MaxSteps);
        }

        public static byte ToPosition(int percentage, Version activeProgramInfoVersion)
        {
            return ComplementsCalculator.GetZerosComplementValue(ToSliderValue(percentage) - SliderCenter, 4);
        }

        public static int PositionToPercent(byte position, Version activeProgramInfoVersion)
        {
            if (position > MaxSteps)
                throw new ArgumentOutOfRangeException(nameof(position), $"Invalid position {position}.");

            return ToPercentage((byte)(ComplementsCalculator.GetTwosComplementValue(position, 4) + SliderCenter));
        }
    }
}
