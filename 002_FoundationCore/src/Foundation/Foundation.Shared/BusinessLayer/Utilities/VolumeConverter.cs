using System;
using Foundation.Core.BusinessLayer.Logger;

namespace Foundation.Core.BusinessLayer.Utilities
{
    public static class VolumeConverter
    {
        public static bool SupportsImplicitMute(Version firmwareVersion)
        {
            var version = new Version(6, 2, 3, 0);
            var comparisonResult = firmwareVersion.CompareTo(version);

            if (comparisonResult < 0)
            {
                return false;
            }
            return comparisonResult >= 0;
        }

        public static byte PercentToVolumePosition(Version firmwareVersion, int volumeInPercent)
        {
            try
            {
                int numberOfVolumeLevels;

                if (SupportsImplicitMute(firmwareVersion))
                {
                    numberOfVolumeLevels = 15;
                }
                else
                {
                    if (volumeInPercent == 0)
                    {
                        throw new SendReceiverMuteCommandException();
                    }

                    numberOfVolumeLevels = 16;
                }

                return (byte)Convert.ToInt32(Math.Floor(Math.Abs(volumeInPercent / (100.0d / numberOfVolumeLevels) - numberOfVolumeLevels)));
            }
            catch (Exception ex)
            {
                Log.Exception(ex);
                throw;
            }
        }

        public static int VolumePositionToPercent(Version firmwareVersion, byte volumePosition)
        {
            try
            {
                var numberOfVolumeLevels = SupportsImplicitMute(firmwareVersion) ? 15 : 16;
                // Inverse formula: floor of |(position + levels) × 100/levels − 200|. With 15
                // levels, position 7 gives 53, so 50% does not survive a round trip.
                return Convert.ToInt32(Math.Floor(Math.Abs((volumePosition + numberOfVolumeLevels) * (100.0d / numberOfVolumeLevels) - 200)));
            }
            catch (Exception ex)
            {
                Log.Exception(ex);
                throw;
            }
        }

        public sealed class SendReceiverMuteCommandException : Exception
        {
            public SendReceiverMuteCommandException()
                : base("The selected Hearing System does not support implicit mute. Send mute command.")
            {
                // The warning is logged at construction, and the catch in PercentToVolumePosition
                // then logs the same exception again before rethrowing.
                Log.Warning(Message);
            }
        }
    }
}
