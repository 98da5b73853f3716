/*
 * Holds one streaming volume in three linked forms: a percentage, a slider value and an internal
 * byte position. Each factory fills in the two missing forms from the one it is given, through
 * StreamingVolumeConverter. The percentage is the pivot, so slider and position are never
 * converted into each other directly.
 */
using Foundation.Core.BusinessLayer.Utilities.Volume;

namespace Foundation.Core.Models
{
    public class StreamingVolume
    {
        /// <summary>
        /// Gets the percentage <see cref="StreamingVolume"/>.
        /// </summary>
        public int Percentage { get; internal set; }

        /// <summary>
        /// Gets the slider value <see cref="StreamingVolume"/>.
        /// </summary>
        public int SliderValue { get; internal set; }

        /// <summary>
        /// Gets the position <see cref="StreamingVolume"/>.
        /// </summary>
        internal byte Position { get; set; }

        public static StreamingVolume FromPercentage(int percentage)
        {
            return new StreamingVolume
            {
                Percentage = percentage,
                SliderValue = StreamingVolumeConverter.ToSliderValue(percentage),
                Position = StreamingVolumeConverter.ToPosition(percentage),
            };
        }

        public static StreamingVolume FromSlider(byte sliderValue)
        {
            var percentage = StreamingVolumeConverter.ToPercentage(sliderValue);

            return new StreamingVolume
            {
                Percentage = percentage,
                SliderValue = sliderValue,
                Position = StreamingVolumeConverter.ToPosition(percentage),
            };
        }

        /// <summary>
        /// Muting replaces the incoming position with 0. Otherwise the position is raised by one
        /// before conversion and stored that way; e.g. input 4 unmuted gives Position 5, while
        /// input 4 muted gives Position 0.
        /// </summary>
        internal static StreamingVolume FromPosition(byte position, bool isMuted)
        {
            if (isMuted)
            {
                position = 0;
            }
            else
            {
                position++;
            }

            var percentage = StreamingVolumeConverter.ToPercent(position);

            return new StreamingVolume
            {
                Percentage = percentage,
                SliderValue = StreamingVolumeConverter.ToSliderValue(percentage),
                Position = position
            };
        }
    }
}
