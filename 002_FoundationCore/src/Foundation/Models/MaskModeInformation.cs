/*
 * Adjusts channel gains for mask mode. The constructor requires exactly 20 gains and turns an id
 * into a channel count of 4, 6, 8, 12, 16 or 20. CalculateMaskModeChannelGain copies all 20 gains,
 * adds the offset list that matches the channel count to the first NumberOfChannels entries, and
 * clamps those entries to the range 0 to 63. Entries at and beyond the channel count are returned
 * unchanged and are not clamped.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Foundation.Core.Models
{
    public class MaskModeInformation
    {
        public int NumberOfChannels { get; }
        public IReadOnlyList<double> ChannelGains { get; }

        /// <summary>
        /// Each offset list holds exactly as many entries as its channel count, so index i below
        /// NumberOfChannels always stays in range.
        /// </summary>
        private readonly IList<int> _maskModeOffsets4Channels = new List<int>
        {
            0, 0, -2, 1
        };

        private readonly IList<int> _maskModeOffsets6Channels = new List<int>
        {
            0, 0, 0, -3, 0, 1
        };

        private readonly IList<int> _maskModeOffsets8Channels = new List<int>
        {
            0, 0, 0, 0, 0, -3, 0, 1
        };

        private readonly IList<int> _maskModeOffsets12Channels = new List<int>
        {
            0, 0, 0, 0, 0, 0, -1, -4, -2, 0, 1, 0
        };

        private readonly IList<int> _maskModeOffsets16Channels = new List<int>
        {
            0, 0, 0, 0, 0, 0, -1, -3, -4, -4, -3, -3, -2, 0, 1, 0
        };

        private readonly IList<int> _maskModeOffsets20Channels = new List<int>
        {
            0, 0, 0, 0, 0, 0, -1, -3, -4, -4, -3, -3, -2, -1, 0, 0, 0, 1, 1, 0
        };

        public MaskModeInformation(int numberOfChannelId, IReadOnlyList<double> channelGains)
        {
            // channelGains must not be null, because its Count is read before anything else.
            if (channelGains.Count != 20)
            {
                throw new System.ArgumentException("channelGains are invalid channels! Count must be 20");
            }

            NumberOfChannels = ToNumberOfChannels(numberOfChannelId);
            ChannelGains = channelGains;
        }

        /// <summary>
        /// Ids 1 and 6 both give 16 channels, and ids 2 and 7 both give 12. Any id outside 0 to 7
        /// throws.
        /// </summary>
        private int ToNumberOfChannels(int numberOfChannelId)
        {
            switch (numberOfChannelId)
            {
                case 0:
                    return 20;
                case 1:
                case 6:
                    return 16;
                case 2:
                case 7:
                    return 12;
                case 3:
                    return 8;
                case 4:
                    return 6;
                case 5:
                    return 4;
            }
            throw new ArgumentOutOfRangeException(nameof(numberOfChannelId), numberOfChannelId, "Cannot resolve the number of channels with provided offset!");
        }

        private IList<int> GetMaskModeOffsets()
        {
            switch (NumberOfChannels)
            {
                case 4:
                    return _maskModeOffsets4Channels;
                case 6:
                    return _maskModeOffsets6Channels;
                case 8:
                    return _maskModeOffsets8Channels;
                case 12:
                    return _maskModeOffsets12Channels;
                case 16:
                    return _maskModeOffsets16Channels;
                case 20:
                    return _maskModeOffsets20Channels;
            }
            return Enumerable.Empty<int>().ToList();
        }

        public IList<double> CalculateMaskModeChannelGain()
        {
            var channelGains = new List<double>(ChannelGains);
            var maskModeOffsets = GetMaskModeOffsets();
            // With 4 channels, a gain of 1.0 at index 2 becomes -1, which is clamped to 0. A gain
            // of 63.0 at index 3 becomes 64, which is clamped to 63. Indexes 4 to 19 are copied
            // unchanged.
            for (var i = 0; i < NumberOfChannels; i++)
            {
                var channelGain = ChannelGains[i] + maskModeOffsets[i];
                channelGain = channelGain < 0 ? 0 : channelGain;
                channelGain = channelGain > 63 ? 63 : channelGain;

                channelGains[i] = channelGain;
            }

            return channelGains;
        }
    }
}
