/*
 * Fluent builder for RfOpModeHiCommand. Each With method stores one value and returns the same
 * builder, and Build creates a new command from whatever values are currently held.
 */
using Foundation.Core.BusinessLayer.Configuration;

namespace Foundation.Core.BusinessLayer.HiCommands.Builder
{
    public class RfOpModeHiCommandBuilder
    {
        private Channel _channel;
        private EnumEarSide _earSide;
        private bool _rfOn;

        /// <summary>
        /// Fields that were never set keep their type defaults; rfOn, for instance, stays false.
        /// </summary>
        public RfOpModeHiCommand Build()
        {
            return new RfOpModeHiCommand(_channel, _earSide, _rfOn);
        }

        public RfOpModeHiCommandBuilder WithChannel(Channel channel)
        {
            _channel = channel;
            return this;
        }

        public RfOpModeHiCommandBuilder WithEarSide(EnumEarSide earSide)
        {
            _earSide = earSide;
            return this;
        }

        public RfOpModeHiCommandBuilder WithRfOpModeValue(bool rfOn)
        {
            _rfOn = rfOn;
            return this;
        }
    }
}
