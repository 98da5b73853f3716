/*
 * Holds an output volume as a percentage, a slider value and an internal byte position. It also
 * carries a receiver mute instruction telling the caller whether the receiver must be muted,
 * unmuted or left as it is. Conversions go through VolumeHelper in two forms: one keyed by
 * platform and firmware version, the other by a plain maximum value. Every public factory computes
 * a position and treats a HearingAidMustBeMutedException from VolumeHelper.ToPosition as the
 * signal to mute, storing MaxAttenuation as the position. FromPosition instead takes the mute
 * state from its caller.
 */
using Foundation.Core.BusinessLayer.DataStructures.Configuration;
using Foundation.Core.BusinessLayer.Utilities.Volume;
using System;

namespace Foundation.Core.Models
{
    public class Volume
    {
        /// <summary>
        /// Position stored whenever ToPosition signals that muting is required; the maxValue
        /// overloads also compare against this value plus one.
        /// </summary>
        private const byte MaxAttenuation = 15;

        /// <summary>
        /// Gets the percentage <see cref="Volume"/>.
        /// </summary>
        public int Percentage { get; internal set; }

        /// <summary>
        /// Gets the slider value <see cref="Volume"/>.
        /// </summary>
        public int SliderValue { get; internal set; }

        /// <summary>
        /// Gets the position <see cref="Volume"/>.
        /// </summary>
        internal byte Position { get; private set; }

        /// <summary>
        /// Gets the receiver mute.
        /// </summary>
        internal ReceiverMute ReceiverState { get; set; } = ReceiverMute.Unknown;

        /// <summary>
        /// Order matters: the position is computed before the unmute check, so a mute exception
        /// skips that check and leaves RequiresToMute. SliderValue is then computed from the
        /// percentage and the final mute state.
        /// </summary>
        public static Volume FromPercentage(int percentage, Platform platform, Version firmwareVersion)
        {
            var receiverMute = ReceiverMute.RequiresNoMuteChange;
            byte position;

            try
            {
                position = VolumeHelper.ToPosition(percentage, platform, firmwareVersion);

                if (VolumeHelper.RequiresExplicitMuteChange(platform, firmwareVersion))
                {
                    receiverMute = ReceiverMute.RequiresToUnmute;
                }
            }
            catch (HearingAidMustBeMutedException)
            {
                receiverMute = ReceiverMute.RequiresToMute;
                position = MaxAttenuation;
            }

            return new Volume
            {
                Percentage = percentage,
                SliderValue = VolumeHelper.ToSliderValue(percentage, receiverMute, platform, firmwareVersion),
                Position = position,
                ReceiverState = receiverMute
            };
        }

        /// <summary>
        /// Same steps with a plain maximum value. A maxValue of 16 or more asks to unmute, e.g. 16
        /// gives RequiresToUnmute while 15 leaves RequiresNoMuteChange, unless ToPosition requires
        /// muting.
        /// </summary>
        public static Volume FromPercentage(int percentage, int maxValue)
        {
            var receiverMute = ReceiverMute.RequiresNoMuteChange;
            byte position;

            try
            {
                position = VolumeHelper.ToPosition(percentage, maxValue);

                if (maxValue >= (MaxAttenuation + 1))
                {
                    receiverMute = ReceiverMute.RequiresToUnmute;
                }
            }
            catch (HearingAidMustBeMutedException)
            {
                receiverMute = ReceiverMute.RequiresToMute;
                position = MaxAttenuation;
            }

            return new Volume
            {
                Percentage = percentage,
                SliderValue = VolumeHelper.ToSliderValue(percentage, receiverMute, maxValue),
                Position = position,
                ReceiverState = receiverMute
            };
        }

        /// <summary>
        /// The given slider value is kept as it is, even when the result must be muted; only the
        /// percentage and the position are derived from it.
        /// </summary>
        public static Volume FromSlider(byte sliderValue, Platform platform, Version firmwareVersion)
        {
            var percentage = VolumeHelper.ToPercentage(sliderValue, platform, firmwareVersion);
            var receiverMute = ReceiverMute.RequiresNoMuteChange;
            byte position;

            try
            {
                position = VolumeHelper.ToPosition(percentage, platform, firmwareVersion);

                if (VolumeHelper.RequiresExplicitMuteChange(platform, firmwareVersion))
                {
                    receiverMute = ReceiverMute.RequiresToUnmute;
                }
            }
            catch (HearingAidMustBeMutedException)
            {
                receiverMute = ReceiverMute.RequiresToMute;
                position = MaxAttenuation;
            }

            return new Volume
            {
                Percentage = percentage,
                SliderValue = sliderValue,
                Position = position,
                ReceiverState = receiverMute
            };
        }

        /// <summary>
        /// Maximum-value form of FromSlider; the unmute threshold is the same 16 as in
        /// FromPercentage(int, int).
        /// </summary>
        public static Volume FromSlider(byte sliderValue, int maxValue)
        {
            var percentage = VolumeHelper.ToPercentage(sliderValue, maxValue);
            var receiverMute = ReceiverMute.RequiresNoMuteChange;
            byte position;

            try
            {
                position = VolumeHelper.ToPosition(percentage, maxValue);

                if (maxValue >= (MaxAttenuation + 1))
                {
                    receiverMute = ReceiverMute.RequiresToUnmute;
                }
            }
            catch (HearingAidMustBeMutedException)
            {
                receiverMute = ReceiverMute.RequiresToMute;
                position = MaxAttenuation;
            }

            return new Volume
            {
                Percentage = percentage,
                SliderValue = sliderValue,
                Position = position,
                ReceiverState = receiverMute
            };
        }

        /// <summary>
        /// Trusts the caller's mute state: no exception path runs here, and both the stored state
        /// and the slider value follow receiverMute as passed.
        /// </summary>
        internal static Volume FromPosition(byte position, ReceiverMute receiverMute, Platform platform, Version firmwareVersion)
        {
            var percentage = VolumeHelper.ToPercent(position, platform, firmwareVersion);

            return new Volume
            {
                Percentage = percentage,
                SliderValue = VolumeHelper.ToSliderValue(percentage, receiverMute, platform, firmwareVersion),
                Position = position,
                ReceiverState = receiverMute
            };
        }
    }
}
