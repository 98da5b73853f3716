/*
 * Pairs a channel with an integer rank. Equality and hash code use only the channel, so a hash set
 * holds one rank per channel.
 */
namespace Foundation.Core.BusinessLayer.HiCommands
{
    public class HiChannelPriority
    {
        /// <summary>
        /// Must not change while the entry sits in a hash set, because the hash code comes from it.
        /// </summary>
        public Channel HiChannel { get; set; }
        public int Priority { get; set; }

        public HiChannelPriority(Channel hiChannel, int priority)
        {
            HiChannel = hiChannel;
            Priority = priority;
        }

        public override bool Equals(object obj)
        {
            if (!(obj is HiChannelPriority hc))
            {
                return false;
            }

            // Throws if the other entry's HiChannel is null.
            return hc.HiChannel.Equals(HiChannel);
        }

        public override int GetHashCode()
        {
            return HiChannel.GetHashCode();
        }

        public override string ToString()
        {
            return $"Channel={HiChannel};Priority={Priority};";
        }
    }
}
