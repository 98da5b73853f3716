namespace Foundation.Core.BusinessLayer.HiCommands.Builder
{
    /// <summary>
    /// Builder class for the HiChannelPriority class.
    /// </summary>
    public class HiChannelPriorityBuilder
    {
        private Channel _channel;
        private int _priority;

        /// <summary>
        /// Creates a new HiChannelPriority class.
        /// </summary>
        /// <returns>HiChannelPriority</returns>
        public HiChannelPriority Build()
        {
            // Unset values go through as they are, so the channel keeps its default and the
            // priority is 0.
            return new HiChannelPriority(_channel, _priority);
        }

        /// <summary>
        /// Takes the Channel to be used in the HiChannelPriority class.
        /// </summary>
        /// <param name="channel">Sets the Channel class</param>
        /// <returns>HiChannelPriorityBuilder</returns>
        public HiChannelPriorityBuilder WithChannel(Channel channel)
        {
            _channel = channel;
            return this;
        }

        /// <summary>
        /// Takes the HiCommandChannel type and creates Channel class to be used in the HiChannelPriority class
        /// </summary>
        /// <param name="channel">Sets the Channel class using the HiCommandChannel type</param>
        /// <returns>HiChannelPriorityBuilder</returns>
        public HiChannelPriorityBuilder WithChannel(HiCommandChannels channel)
        {
            // The enum value is wrapped in a new Channel and stored through the other overload, so
            // both overloads share one storage path. Whichever is called last wins.
            var c = new Channel(channel);
            WithChannel(c);
            return this;
        }

        /// <summary>
        /// Takes the priority value to be used in the HiChannelPriority class
        /// </summary>
        /// <param name="priority">Priority value</param>
        /// <returns>HiChannelPriorityBuilder</returns>
        public HiChannelPriorityBuilder WithPriority(int priority)
        {
            // No range check is made, so any int, negative or zero included, is kept.
            _priority = priority;
            return this;
        }
    }
}
