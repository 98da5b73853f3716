/*
 * Holds a CROS volume as a percentage, a slider value and a device position. Each factory takes
 * one of these and derives the other two through CrosVolumeConverter. The public factories pass a
 * null version when computing the position. Code inside the assembly can recompute it with
 * UpdatePosition, or build from a device position with FromPosition, once the active program
 * version is known.
 */
using System;
using Foundation.Core.BusinessLayer.Utilities.Volume;

namespace Foundation.Core.Models
{
    public class CrosVolume
    {
        public int Percentage { get; internal set; }
        public int SliderValue { get; internal set; }
        internal byte Position { get; set; }

        /// <summary>
        /// Creates the <see cref="CrosVolume"/> from given percentage.
        /// </summary>
        /// <param name="percentage">Between <see cref="VolumeConstants.MinVolumePercent"/> and <see cref="VolumeConstants.MaxVolumePercent"/>.</param>
        /// <returns></returns>
        public static CrosVolume FromPercentage(int percentage)
        {
            return new CrosVolume
            {
                Percentage = percentage,
                SliderValue = CrosVolumeConverter.ToSliderValue(percentage),
                Position = CrosVolumeConverter.ToPosition(percentage, null)
            };
        }

        /// <summary>
        /// The slider value is turned into a percentage first, and the position is derived from
        /// that percentage rather than from the slider.
        /// </summary>
        public static CrosVolume FromSlider(byte sliderValue)
        {
            var percentage = CrosVolumeConverter.ToPercentage(sliderValue);
            return new CrosVolume
            {
                Percentage = percentage,
                SliderValue = sliderValue,
                Position = CrosVolumeConverter.ToPosition(percentage, null)
            };
        }

        /// <summary>
        /// Only Position changes here. Percentage and SliderValue keep their values.
        /// </summary>
        internal void UpdatePosition(Version activeProgramInfoVersion)
        {
            Position = CrosVolumeConverter.ToPosition(Percentage, activeProgramInfoVersion);
        }

        /// <summary>
        /// The given position is stored as is. The percentage and slider value are derived from it
        /// using the supplied version.
        /// </summary>
        internal static CrosVolume FromPosition(byte position, Version activeProgramInfoVersion)
        {
            var percentage = CrosVolumeConverter.PositionToPercent(position, activeProgramInfoVersion);
            return new CrosVolume
            {
                Percentage = percentage,
                SliderValue = CrosVolumeConverter.ToSliderValue(percentage),
                Position = position
            };
        }
    }
}
