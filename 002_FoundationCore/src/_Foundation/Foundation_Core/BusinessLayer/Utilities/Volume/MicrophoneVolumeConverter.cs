using Foundation.Core.Models;

namespace Foundation.Core.BusinessLayer.Utilities.Volume
{
    /// <summary>
    /// Microphone volume: 16 attenuation positions like the hearing aid volume (0 is the loudest),
    /// the slider runs the other way.
    /// </summary>
    internal static class MicrophoneVolumeConverter
    {
        internal static readonly int MaxSteps = 15;

        public static byte ToPosition(int percentage)
        {
            return VolumeHelper.ToPosition(percentage, MaxSteps);
        }

        public static int ToPercent(byte position)
        {
            return VolumeHelper.ToPercent(position, MaxSteps);
        }

        public static byte ToSliderValue(int percentage)
        {
            return VolumeHelper.ToSliderValue(percentage, ReceiverMute.RequiresNoMuteChange, MaxSteps);
        }

        public static int ToPercentage(byte sliderValue)
        {
            return VolumeHelper.ToPercentage(sliderValue, MaxSteps);
        }
    }
}
