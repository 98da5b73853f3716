/*
 * Tracks which channels are available and which HiChannelPriority entries are registered, and
 * yields available channels by priority or just the highest one; availability and priority are
 * registered and removed separately.
 */
namespace Foundation.Core.BusinessLayer.HiCommands
{
    using System.Collections.Generic;

    public interface IHiChannelManager
    {
        IEnumerable<Channel> AvailableChannels { get; }

        IEnumerable<HiChannelPriority> AvailableChannelPriorities { get; }

        IEnumerable<Channel> GetPrioritizedAvailableChannels();

        Channel GetHighestAvailableChannel();

        void RegisterChannelPriority(HiChannelPriority hiChannelPriority);

        void RegisterChannelPriorities(IEnumerable<HiChannelPriority> hiChannelPriorities);

        /// <summary>
        /// Overloaded so a priority can be removed by its channel or by the entry itself.
        /// </summary>
        void DeregisterChannelPriority(Channel channel);

        void DeregisterChannelPriority(HiChannelPriority hiChannelPriority);

        bool IsChannelAvailable(Channel channel);

        void RegisterChannelAvailability(Channel channel);

        void DeregisterChannelAvailability(Channel channel);
    }
}
