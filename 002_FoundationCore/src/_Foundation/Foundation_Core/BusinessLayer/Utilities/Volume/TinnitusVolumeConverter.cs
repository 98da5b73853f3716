/*
 * Converts tinnitus volume between percent and positions 0..15, which run opposite to percent. The
 * slider methods flip the position so that slider and percent rise together. Errors are logged and
 * rethrown.
 */
using System;
using Foundation.Core.BusinessLayer.Logger;
using Log = Foundation.Core.BusinessLayer.Logger.Log;


namespace Foundation.Core.BusinessLayer.Utilities.Volume
{
    internal static class TinnitusVolumeConverter
    {
        internal static readonly int MaxSteps = 15;

        public static byte ToPosition(int volumeInPercent)
        {
            try
            {
                if (volumeInPercent < 0 || volumeInPercent > 100)
                {
                    throw new ArgumentOutOfRangeException(nameof(volumeInPercent),
                        "Volume must be between 0 and 100 %.");
                }

                // Counts down: 0% gives 15, 40% gives 9, and 100% gives 0.
                var position =
                    Convert.ToInt32(Math.Floor(Math.Abs(volumeInPercent / (100.0 / MaxSteps) - MaxSteps)));

                return (byte) position;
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

                // The inverse mapping: position 15 gives 0%, 9 gives |24 × 6.67 − 200| = 40%, and
                // 0 gives 100%.
                return Convert.ToInt32(Math.Floor(Math.Abs((volumePosition + MaxSteps) *
                                                           (100.0 / MaxSteps) - 200)));
            }
            catch (Exception ex)
            {
                Log.Exception(ex);
                throw;
            }
        }

        public static byte ToSliderValue(int percentage)
        {
            // Flips the position, so 40% becomes position 9 and then slider 6.
            return (byte) Math.Abs(ToPosition(percentage) - MaxSteps);
        }

        public static int ToPercentage(byte sliderValue)
        {
            // Flips back first, so slider 6 becomes position 9 and then 40%.
            return ToPercent((byte) Math.Abs(sliderValue - MaxSteps));
        }
    }
}
