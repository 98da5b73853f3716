/*
 * Builds an Fb4HHiCommand from a target and a single fit bit frame byte. The target is one aid or
 * a system's two aids, and each setter returns this builder for chaining.
 */
namespace Foundation.Core.BusinessLayer.HiCommands.Builder
{
    using Foundation.Core.BusinessLayer.DataStructures.HearingSystem;
    using Foundation.Core.BusinessLayer.HiCommands.HiCommandImplementations;

    public class Fb4HHiCommandBuilder
    {
        private IBasicHearingAid _firstHearingAid;
        private IBasicHearingAid _secondHearingAid;

        /// <summary>
        /// Zero until WithFitBitFrameValue runs; Build forwards it unchanged.
        /// </summary>
        private byte _fitBitFrame;

        public Fb4HHiCommand Build()
        {
            return new Fb4HHiCommand(_firstHearingAid, _secondHearingAid, _fitBitFrame);
        }

        public Fb4HHiCommandBuilder ForHearingAid(IBasicHearingAid hearingAid)
        {
            _firstHearingAid = hearingAid;
            // Nulling the second aid keeps a reused builder from still sending a right aid from an
            // earlier ForHearingSystem call.
            _secondHearingAid = null;
            return this;
        }

        public Fb4HHiCommandBuilder ForHearingSystem(IBasicHearingSystem<IBasicHearingAid> hearingSystem)
        {
            _firstHearingAid = hearingSystem.Left;
            _secondHearingAid = hearingSystem.Right;
            return this;
        }

        public Fb4HHiCommandBuilder WithFitBitFrameValue(byte fitBitFrame)
        {
            _fitBitFrame = fitBitFrame;
            return this;
        }
    }
}
