/*
 * Builds a GetBrandIdentifierHiCommand for one hearing aid or for both aids of a hearing system,
 * handing the stored pair to the command constructor in Build.
 */
namespace Foundation.Core.BusinessLayer.HiCommands.Builder
{
    using Foundation.Core.BusinessLayer.DataStructures.HearingSystem;
    using Foundation.Core.BusinessLayer.HiCommands.HiCommandImplementations;

    public class GetBrandIdentifierHiCommandBuilder
    {
        private IBasicHearingAid _firstHearingAid;
        private IBasicHearingAid _secondHearingAid;

        public GetBrandIdentifierHiCommand Build()
        {
            return new GetBrandIdentifierHiCommand(_firstHearingAid, _secondHearingAid);
        }

        public GetBrandIdentifierHiCommandBuilder ForHearingAid(IBasicHearingAid hearingAid)
        {
            _firstHearingAid = hearingAid;
            _secondHearingAid = null;
            return this;
        }

        public GetBrandIdentifierHiCommandBuilder ForHearingSystem(IBasicHearingSystem<IBasicHearingAid> hearingSystem)
        {
            // Left goes to the first slot and right to the second; a later ForHearingAid replaces
            // the first and clears the second.
            _firstHearingAid = hearingSystem.Left;
            _secondHearingAid = hearingSystem.Right;
            return this;
        }
    }
}
