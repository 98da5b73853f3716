/*
 * Tracks two separate sets: the channels that are currently available, and a priority entry for
 * each channel. From these it answers which available channel ranks highest. Registering or
 * deregistering the same thing twice does nothing, and each change to the available set logs the
 * full remaining list. Priority entries count as equal when their channels are equal, so a later
 * priority for an already listed channel is ignored rather than replacing the earlier one. The
 * prioritized queries return a channel only if it is in both sets, so a channel that is available
 * but has no priority entry is never returned.
 */
using System.Collections.Generic;
using System.Linq;
using Foundation.Core.BusinessLayer.HiCommands.Builder;
using Foundation.Core.BusinessLayer.Logger;

namespace Foundation.Core.BusinessLayer.HiCommands
{
    public class HiChannelManager : IHiChannelManager
    {
        /// <summary>
        /// Membership depends on Channel's own equality and hash code.
        /// </summary>
        private readonly HashSet<Channel> _availableChannels;
        /// <summary>
        /// Holds at most one entry per channel, because HiChannelPriority ignores Priority when
        /// comparing.
        /// </summary>
        private readonly HashSet<HiChannelPriority> _availableChannelPriority;

        /// <summary>
        /// Exposes the live set, so callers see every later registration or removal.
        /// </summary>
        public IEnumerable<Channel> AvailableChannels => _availableChannels;
        public IEnumerable<HiChannelPriority> AvailableChannelPriorities => _availableChannelPriority;

        public HiChannelManager()
        {
            _availableChannels = new HashSet<Channel>();
            _availableChannelPriority = new HashSet<HiChannelPriority>();
        }

        public void RegisterChannelAvailability(Channel channel)
        {
            // A duplicate registration returns here, before anything is added or logged.
            if (IsChannelAvailable(channel))
            {
                return;
            }

            _availableChannels.Add(channel);

            // Enumerated immediately by string.Join, so the log lists the set after the add.
            var channelOutputTypes = _availableChannels.Select(c => $"'{c.OutputType}'");
            Log.Message($"Registering channel '{channel.OutputType}' - Available now: {string.Join(", ", channelOutputTypes)}", "", LogChannels.None);
        }

        public void DeregisterChannelAvailability(Channel channel)
        {
            if (!IsChannelAvailable(channel))
            {
                return;
            }

            // Same logging as on registration, but this list no longer includes the removed
            // channel.
            _availableChannels.Remove(channel);
            
            var channelOutputTypes = _availableChannels.Select(c => $"'{c.OutputType}'");
            Log.Message($"Deregistering channel '{channel.OutputType}' - Available now: {string.Join(", ", channelOutputTypes)}", "", LogChannels.None);
        }

        public IEnumerable<Channel> GetPrioritizedAvailableChannels()
        {
            // Deferred, so ordering and availability are evaluated when the caller enumerates.
            // With priorities A=1, B=5 and C=3 and available {A, C}, the result is C, A. Equal
            // priorities keep HashSet order, which is unspecified.
            return _availableChannelPriority.OrderByDescending(x => x.Priority).Where(x => IsChannelAvailable(x.HiChannel)).Select(x => x.HiChannel);
        }

        public Channel GetHighestAvailableChannel()
        {
            Channel resultingChannel = null;
            // Yields the same channel as the first element of GetPrioritizedAvailableChannels, or
            // null when no prioritized channel is available.
            foreach (var availableChannel in _availableChannelPriority.OrderByDescending(x => x.Priority))
            {
                var channel = availableChannel.HiChannel;

                if (!IsChannelAvailable(channel))
                {
                    continue;
                }

                resultingChannel = channel;
                break;
            }

            return resultingChannel;
        }

        public void RegisterChannelPriority(HiChannelPriority hiChannelPriority)
        {
            // Matches by channel only, so to change a channel's priority you must deregister it
            // first.
            if (_availableChannelPriority.Contains(hiChannelPriority))
            {
                return;
            }

            _availableChannelPriority.Add(hiChannelPriority);
            Log.Message($"Registered channel priority: {hiChannelPriority}", "", LogChannels.None);
        }

        public void RegisterChannelPriorities(IEnumerable<HiChannelPriority> hiChannelPriorities)
        {
            foreach (var hiChannelPriority in hiChannelPriorities)
            {
                RegisterChannelPriority(hiChannelPriority);
            }
        }

        public void DeregisterChannelPriority(Channel channel)
        {
            // Builds a probe entry; only its channel matters for the lookup, so its Priority value
            // is irrelevant.
            var channelPriority = new HiChannelPriorityBuilder().WithChannel(channel).Build();
            DeregisterChannelPriority(channelPriority);
        }

        public void DeregisterChannelPriority(HiChannelPriority hiChannelPriority)
        {
            if (!_availableChannelPriority.Contains(hiChannelPriority))
            {
                return;
            }

            // Removes the stored entry whose channel matches, whatever its Priority.
            _availableChannelPriority.Remove(hiChannelPriority);
            Log.Message($"Unregistered priority for channel: {hiChannelPriority.HiChannel}", "", LogChannels.None);
        }

        public bool IsChannelAvailable(Channel channel)
        {
            return _availableChannels.Contains(channel);
        }
    }
}
