/*
 * Holds a tinnitus volume as a percentage, a slider value and an internal position. Each factory
 * fills in the two missing forms from the given one through TinnitusVolumeConverter, with the
 * percentage as the pivot between them.
 */
using Foundation.Core.BusinessLayer.Utilities.Volume;

namespace Foundation.Core.Models
{
    public class TinnitusVolume
    {
        /// <summary>
        /// Gets the percentage <see cref="TinnitusVolume"/>.
        /// </summary>
        public int Percentage { get; internal set; }

        /// <summary>
        /// Gets the slider value <see cref="TinnitusVolume"/>.
        /// </summary>
        public int SliderValue { get; internal set; }

        /// <summary>
        /// Gets the position <see cref="TinnitusVolume"/>.
        /// </summary>
        internal byte Position { get; set; }

        public static TinnitusVolume FromPercentage(int percentage)
        {
            return new TinnitusVolume
            {
                Percentage = percentage,
                SliderValue = TinnitusVolumeConverter.ToSliderValue(percentage),
                Position = TinnitusVolumeConverter.ToPosition(percentage),
            };
        }

        /// <summary>
        /// The given slider value is stored as it is, and Position is derived from the converted
        /// percentage rather than from the slider.
        /// </summary>
        public static TinnitusVolume FromSlider(byte sliderValue)
        {
            var percentage = TinnitusVolumeConverter.ToPercentage(sliderValue);

            return new TinnitusVolume
            {
                Percentage = percentage,
                SliderValue = sliderValue,
                Position = TinnitusVolumeConverter.ToPosition(percentage),
            };
        }

        /// <summary>
        /// Unlike the streaming volume, the position is used and stored unchanged, with no mute
        /// flag and no offset of one.
        /// </summary>
        internal static TinnitusVolume FromPosition(byte position)
        {
            var percentage = TinnitusVolumeConverter.ToPercent(position);

            return new TinnitusVolume
            {
                Percentage = percentage,
                SliderValue = TinnitusVolumeConverter.ToSliderValue(percentage),
                Position = position,
            };
        }
    }
}
