/*
 * Builds a ConfigFileHiCommand from a target and one config frame byte. ForHearingAid and
 * ForHearingSystem overwrite each other, so whichever ran last decides whether a second aid is
 * sent.
 */
namespace Foundation.Core.BusinessLayer.HiCommands.Builder
{
    using Foundation.Core.BusinessLayer.DataStructures.HearingSystem;
    using Foundation.Core.BusinessLayer.HiCommands.HiCommandImplementations;

    public class ConfigFileHiCommandBuilder
    {
        private IBasicHearingAid _firstHearingAid;
        private IBasicHearingAid _secondHearingAid;
        /// <summary>
        /// Stays 0 unless WithConfigFrameValue is called, and Build sends it unchanged.
        /// </summary>
        private byte _configFrameValue;

        public ConfigFileHiCommand Build()
        {
            return new ConfigFileHiCommand(_firstHearingAid, _secondHearingAid, _configFrameValue);
        }

        public ConfigFileHiCommandBuilder ForHearingAid(IBasicHearingAid hearingAid)
        {
            _firstHearingAid = hearingAid;
            _secondHearingAid = null;
            return this;
        }

        public ConfigFileHiCommandBuilder ForHearingSystem(IBasicHearingSystem<IBasicHearingAid> hearingSystem)
        {
            // The system's left aid becomes the first aid and its right aid the second.
            _firstHearingAid = hearingSystem.Left;
            _secondHearingAid = hearingSystem.Right;
            return this;
        }

        public ConfigFileHiCommandBuilder WithConfigFrameValue(byte configFrameValue)
        {
            _configFrameValue = configFrameValue;
            return this;
        }
    }
}
