/*
 * Fluent builder for TinitusHiCommand. It collects a channel, an ear side, a byte level and a beep
 * choice, and Build hands them to the command's constructor, where the level becomes Volume.
 */
using Foundation.Core.BusinessLayer.Commands;
using Foundation.Core.BusinessLayer.Configuration;

namespace Foundation.Core.BusinessLayer.HiCommands.Builder
{
    public class TinitusHiCommandBuilder
    {
        private Channel _channel;
        private EnumEarSide _earSide;
        private byte _tinitusValue;
        /// <summary>
        /// Set only by WithSoundIndicator or WithoutSoundIndicator. Whichever is called last wins,
        /// and if neither is called it keeps the enum's default value.
        /// </summary>
        private SoundIndicator _soundIndicator;

        public TinitusHiCommand Build()
        {
            return new TinitusHiCommand(_channel, _earSide, _tinitusValue, _soundIndicator);
        }

        public TinitusHiCommandBuilder WithChannel(Channel channel)
        {
            _channel = channel;
            return this;
        }

        public TinitusHiCommandBuilder WithEarSide(EnumEarSide earSide)
        {
            _earSide = earSide;
            return this;
        }

        public TinitusHiCommandBuilder WithTinitusValue(byte tinitusValue)
        {
            _tinitusValue = tinitusValue;
            return this;
        }

        public TinitusHiCommandBuilder WithSoundIndicator()
        {
            _soundIndicator = SoundIndicator.Beep;
            return this;
        }

        public TinitusHiCommandBuilder WithoutSoundIndicator()
        {
            _soundIndicator = SoundIndicator.NoBeep;
            return this;
        }
    }
}
