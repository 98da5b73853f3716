using System;
using Foundation.Core.BusinessLayer.DataStructures.Configuration;
using Foundation.Core.BusinessLayer.Logger;
using Foundation.Core.Models;
using Log = Foundation.Core.BusinessLayer.Logger.Log;


namespace Foundation.Core.BusinessLayer.Utilities.Volume
{
    internal static class VolumeHelper
    {
        public static int GetMaxSteps(Platform platform, Version firmwareVersion)
        {
            return RequiresExplicitMuteChange(platform, firmwareVersion) ? 16 : 15;
        }

        internal static bool RequiresExplicitMuteChange(Platform platform, Version firmwareVersion)
        {
            if (PlatformDoesNotRequireExplicitMute(platform))
            {
                return false;
            }

            if (firmwareVersion == null || firmwareVersion.Major == 0)
            {
                Log.Warning("Firmware Version is unknown. We just assume that no explicit mute is required.",
                    string.Empty, LogChannels.None);

                return false;
            }

            return firmwareVersion.CompareTo(new Version(6, 2, 3, 0)) < 0;
        }

        private static bool PlatformDoesNotRequireExplicitMute(Platform platform)
        {
            return (platform != Platform.D8) && (platform != Platform.D9) && (platform != Platform.D9Plus) &
                   (platform != Platform.D10) && (platform != Platform.Unknown);
        }

        internal static byte ToSliderValue(int percentage, ReceiverMute receiverMute, Platform platform, Version firmwareVersion)
        {
            if (receiverMute == ReceiverMute.RequiresToMute)
            {
                return 0;
            }

            return (byte)Math.Abs(ToPosition(percentage, platform, firmwareVersion) - GetMaxSteps(platform, firmwareVersion));
        }

        internal static byte ToSliderValue(int percentage, ReceiverMute receiverMute, int maxValue)
        {
            if (receiverMute == ReceiverMute.RequiresToMute)
            {
                return 0;
            }

            return (byte)Math.Abs(ToPosition(percentage, maxValue) - maxValue);
        }

        internal static int ToPercentage(byte sliderValue, Platform platform, Version firmwareVersion)
        {
            return ToPercent((byte)Math.Abs(sliderValue - GetMaxSteps(platform, firmwareVersion)), platform, firmwareVersion);
        }

        internal static int ToPercentage(byte sliderValue, int maxValue)
        {
            return ToPercent((byte)Math.Abs(sliderValue - maxValue), maxValue);
        }

        internal static byte ToPosition(int percentage, Platform platform, Version firmwareVersion)
        {
            try
            {
                if (percentage < 0 || percentage > 100)
                    throw new ArgumentOutOfRangeException(nameof(percentage), "Volume must be between 0 and 100 %.");

                if(RequiresExplicitMuteChange(platform, firmwareVersion) && percentage == 0)
                    throw new HearingAidMustBeMutedException();

                var steps = GetMaxSteps(platform, firmwareVersion);
                var position = Convert.ToInt32(Math.Floor(Math.Abs(percentage / (100.0 / steps) - steps)));

                return (byte)position;
            }
            catch (HearingAidMustBeMutedException)
            {
                throw;
            }
            catch (Exception ex)
            {
                Log.Exception(ex);
                throw;
            }
        }

        internal static byte ToPosition(int percentage, int maxValue)
        {
            try
            {
                if (percentage < 0 || percentage > 100)
                    throw new ArgumentOutOfRangeException(nameof(percentage), "Volume must be between 0 and 100 %.");

                if(maxValue >= 16 && percentage == 0)
                    throw new HearingAidMustBeMutedException();

                var position = Convert.ToInt32(Math.Floor(Math.Abs(percentage / (100.0 / maxValue) - maxValue)));

                return (byte)position;
            }
            catch (HearingAidMustBeMutedException)
            {
                throw;
            }
            catch (Exception ex)
            {
                Log.Exception(ex);
                throw;
            }
        }

        internal static int ToPercent(byte position, Platform platform, Version version)
        {
            try
            {
                if (position > 15)
                {
                    throw new ArgumentOutOfRangeException(nameof(position), $"Invalid position {position}.");
                }

                var steps = GetMaxSteps(platform, version);
                return Convert.ToInt32(Math.Floor(Math.Abs((position + steps) * (100.0 / steps) - 200)));
            }
            catch (Exception ex)
            {
                Log.Exception(ex);
                throw;
            }
        }

        internal static int ToPercent(byte position, int maxValue)
        {
            try
            {
                if (position > 15)
                {
                    throw new ArgumentOutOfRangeException(nameof(position), $"Invalid position {position}.");
                }

                return Convert.ToInt32(Math.Floor(Math.Abs((position + maxValue) * (100.0 / maxValue) - 200)));
            }
            catch (Exception ex)
            {
                Log.Exception(ex);
                throw;
            }
        }
    }

    [Serializable]
    public class HearingAidMustBeMutedException : Exception
    {
        public HearingAidMustBeMutedException()
        {
        }

        protected HearingAidMustBeMutedException(System.Runtime.Serialization.SerializationInfo serializationInfo,
            System.Runtime.Serialization.StreamingContext streamingContext)
        {
        }
    }
}
