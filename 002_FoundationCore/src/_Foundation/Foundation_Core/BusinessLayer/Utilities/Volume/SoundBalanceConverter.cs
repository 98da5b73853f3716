/*
 * Converts a sound balance between a percent value from 0 to 100 and a 4-bit position, with shape
 * 5 running in the mirrored direction. Both directions pass through a step count that runs from 15
 * at 0% down to 0 at 100%, centred on (MaxSteps + 1) / 2 = 8. The signed result goes to
 * ComplementsCalculator for the bit encoding. Errors are logged and rethrown.
 */
using System;
using Foundation.Core.BusinessLayer.Logger;
using Log = Foundation.Core.BusinessLayer.Logger.Log;

namespace Foundation.Core.BusinessLayer.Utilities.Volume
{
    internal static class SoundBalanceConverter
    {
        public static readonly int MaxSteps = 15;

        public static byte ToPosition(int shapedSoundBalanceInPercent, byte soundControlShape)
        {
            try
            {
                if (shapedSoundBalanceInPercent < 0 || shapedSoundBalanceInPercent > 100)
                {
                    throw new ArgumentOutOfRangeException(nameof(shapedSoundBalanceInPercent),
                        "Volume must be between 0 and 100 %.");
                }

                // Maps percent to steps counting down: 0% gives 15, 50% gives 7.5 floored to 7,
                // and 100% gives 0.
                var balancePosition =
                    Convert.ToInt32(Math.Floor(Math.Abs(shapedSoundBalanceInPercent / (100.0 / MaxSteps) - MaxSteps)));

                // Centres the steps into the signed range -8..7. Normal shapes give steps − 8, so
                // 0% gives 7 and 100% gives -8. Shape 5 gives 7 − steps, so 0% gives -8 and 100%
                // gives 7.
                var volumeValueForComplement = soundControlShape != 5
                    ? balancePosition - (MaxSteps + 1) / 2
                    : (MaxSteps + 1) / 2 - 1 - balancePosition;

                var twosComplementValue = ComplementsCalculator.GetZerosComplementValue(volumeValueForComplement, 4);

                return twosComplementValue;
            }
            catch (Exception ex)
            {
                Log.Exception(ex);
                throw;
            }
        }

        public static int ToPercent(byte unshapedSoundBalancePosition, byte soundControlShape)
        {
            try
            {
                if (unshapedSoundBalancePosition > MaxSteps)
                {
                    throw new ArgumentOutOfRangeException(nameof(unshapedSoundBalancePosition),
                        $"Invalid position {unshapedSoundBalancePosition}.");
                }

                var unshapedValue = ComplementsCalculator.GetTwosComplementValue(unshapedSoundBalancePosition, 4);

                var shapedSoundBalanceInSteps = soundControlShape != 5
                    ? unshapedValue + (MaxSteps + 1) / 2
                    : Math.Abs(unshapedValue - ((MaxSteps + 1) / 2 - 1));

                // Undoes the centring, then maps steps back to percent: 15 steps gives 0%, 0 gives
                // 100%, and 7 gives |22 × 6.67 − 200|, floored to 53%.
                return Convert.ToInt32(Math.Floor(Math.Abs((shapedSoundBalanceInSteps + MaxSteps) *
                                                           (100.0 / MaxSteps) - 200)));
            }
            catch (Exception ex)
            {
                Log.Exception(ex);
                throw;
            }
        }
    }
}
