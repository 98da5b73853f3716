/*
 * Builds a GetAudiogramDataAvailableHiCommand for either one hearing aid or both aids of a hearing
 * system. The setters return this builder so calls can be chained before Build.
 */
namespace Foundation.Core.BusinessLayer.HiCommands.Builder
{
    using Foundation.Core.BusinessLayer.DataStructures.HearingSystem;
    using Foundation.Core.BusinessLayer.HiCommands.HiCommandImplementations;

    public class GetAudiogramDataAvailableHiCommandBuilder
    {
        private IBasicHearingAid _firstHearingAid;
        private IBasicHearingAid _secondHearingAid;

        public GetAudiogramDataAvailableHiCommand Build()
        {
            return new GetAudiogramDataAvailableHiCommand(_firstHearingAid, _secondHearingAid);
        }

        public GetAudiogramDataAvailableHiCommandBuilder ForHearingAid(IBasicHearingAid hearingAid)
        {
            _firstHearingAid = hearingAid;
            // The second aid is set to null so only the given aid is passed, even after an earlier
            // ForHearingSystem call.
            _secondHearingAid = null;
            return this;
        }

        public GetAudiogramDataAvailableHiCommandBuilder ForHearingSystem(IBasicHearingSystem<IBasicHearingAid> hearingSystem)
        {
            _firstHearingAid = hearingSystem.Left;
            _secondHearingAid = hearingSystem.Right;
            return this;
        }
    }
}
