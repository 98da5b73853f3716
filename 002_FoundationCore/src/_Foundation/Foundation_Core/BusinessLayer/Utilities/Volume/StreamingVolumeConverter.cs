/*
 * Converts streaming volume between percent and positions 0..19, with slider values equal to
 * positions. 0% and 100% pin the two ends. Values in between scale by percent / 90 over 17 steps
 * starting at 1, so the top position is reached before 100%.
 */
using System;
using Foundation.Core.BusinessLayer.Logger;
using Log = Foundation.Core.BusinessLayer.Logger.Log;

namespace Foundation.Core.BusinessLayer.Utilities.Volume
{
    internal static class StreamingVolumeConverter
    {
        public static readonly int MaxSteps = 19;
        
        public static byte ToPosition(int volumeInPercent)
        {
            try
            {
                if (volumeInPercent < 0 || volumeInPercent > 100)
                    throw new ArgumentOutOfRangeException(nameof(volumeInPercent),
                        "Volume must be between 0 and 100 %.");

                if (volumeInPercent == 0)
                    return 0;

                if (volumeInPercent == 100)
                    return (byte) MaxSteps;

                // The byte cast truncates: 50% gives 10.44, which becomes 10, 90% gives 18, and
                // every value from 96% up gives 19.
                return (byte) ((volumeInPercent / 90.0) * (MaxSteps - 2) + 1);
            }
            catch (Exception ex)
            {
                Log.Exception(ex);
                throw;
            }
        }

        public static int ToPercent(byte volumePosition)
        {
            try
            {
                if (volumePosition > MaxSteps)
                    throw new ArgumentOutOfRangeException(nameof(volumePosition),
                        $"Invalid position {volumePosition}.");

                // Linear over 19 steps and truncated, so it does not invert ToPosition: position
                // 10 gives 52%.
                return ((int) ((((volumePosition / (double) MaxSteps))) * 100));
            }
            catch (Exception ex)
            {
                Log.Exception(ex);
                throw;
            }
        }

        public static byte ToSliderValue(int percentage)
        {
            return ToPosition(percentage);
        }

        public static int ToPercentage(byte sliderValue)
        {
            return ToPercent(sliderValue);
        }
    }
}
