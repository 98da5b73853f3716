/*
 * Holds a microphone volume as a percentage, a slider value and a device position, kept consistent
 * by MicrophoneVolumeConverter. Each factory takes one of the three values and derives the other
 * two from it, always working through the percentage. Unlike CrosVolume, no program version is
 * involved.
 */
using Foundation.Core.BusinessLayer.Utilities.Volume;

namespace Foundation.Core.Models
{
    public class MicrophoneVolume
    {
        public int Percentage { get; internal set; }
        public int SliderValue { get; internal set; }
        internal byte Position { get; set; }

        /// <summary>
        /// Creates the <see cref="MicrophoneVolume"/> from given percentage.
        /// </summary>
        /// <param name="percentage">Between <see cref="VolumeConstants.MinVolumePercent"/> and <see cref="VolumeConstants.MaxVolumePercent"/>.</param>
        /// <returns></returns>
        public static MicrophoneVolume FromPercentage(int percentage)
        {
            return new MicrophoneVolume
            {
                Percentage = percentage,
                SliderValue = MicrophoneVolumeConverter.ToSliderValue(percentage),
                Position = MicrophoneVolumeConverter.ToPosition(percentage)
            };
        }

        /// <summary>
        /// The slider value is converted to a percentage, and the position is computed from that
        /// percentage rather than from the slider.
        /// </summary>
        public static MicrophoneVolume FromSlider(byte sliderValue)
        {
            var percentage = MicrophoneVolumeConverter.ToPercentage(sliderValue);
            return new MicrophoneVolume
            {
                Percentage = percentage,
                SliderValue = sliderValue,
                Position = MicrophoneVolumeConverter.ToPosition(percentage)
            };
        }

        /// <summary>
        /// The given position is stored unchanged. The slider value is derived from the percentage
        /// that the position converts to.
        /// </summary>
        internal static MicrophoneVolume FromPosition(byte position)
        {
            var percentage = MicrophoneVolumeConverter.ToPercent(position);
            return new MicrophoneVolume
            {
                Percentage = percentage,
                SliderValue = MicrophoneVolumeConverter.ToSliderValue(percentage),
                Position = position
            };
        }
    }
}
