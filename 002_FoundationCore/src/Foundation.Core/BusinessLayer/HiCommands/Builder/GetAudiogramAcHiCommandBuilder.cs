/*
 * Builds a GetAudiogramAcHiCommand from a target alone. The two target methods write the same pair
 * of fields, so whichever is called last decides which aids the command gets.
 */
namespace Foundation.Core.BusinessLayer.HiCommands.Builder
{
    using Foundation.Core.BusinessLayer.DataStructures.HearingSystem;
    using Foundation.Core.BusinessLayer.HiCommands.HiCommandImplementations;

    public class GetAudiogramAcHiCommandBuilder
    {
        private IBasicHearingAid _firstHearingAid;
        private IBasicHearingAid _secondHearingAid;

        public GetAudiogramAcHiCommand Build()
        {
            return new GetAudiogramAcHiCommand(_firstHearingAid, _secondHearingAid);
        }

        public GetAudiogramAcHiCommandBuilder ForHearingAid(IBasicHearingAid hearingAid)
        {
            _firstHearingAid = hearingAid;
            _secondHearingAid = null;
            return this;
        }

        public GetAudiogramAcHiCommandBuilder ForHearingSystem(IBasicHearingSystem<IBasicHearingAid> hearingSystem)
        {
            // The system's left aid becomes the first aid and its right aid the second.
            _firstHearingAid = hearingSystem.Left;
            _secondHearingAid = hearingSystem.Right;
            return this;
        }
    }
}
