/*
 * Builds a GetBabyBoomerAllowedHiCommand from a target alone. The target is either one aid with a
 * null second aid or a system's left and right aids, chosen by the last target method called.
 */
namespace Foundation.Core.BusinessLayer.HiCommands.Builder
{
    using Foundation.Core.BusinessLayer.DataStructures.HearingSystem;
    using Foundation.Core.BusinessLayer.HiCommands.HiCommandImplementations;

    public class GetBabyBoomerAllowedHiCommandBuilder
    {
        private IBasicHearingAid _firstHearingAid;
        private IBasicHearingAid _secondHearingAid;

        public GetBabyBoomerAllowedHiCommand Build()
        {
            // Build keeps the builder's state, so repeated calls create separate commands for the
            // same aids.
            return new GetBabyBoomerAllowedHiCommand(_firstHearingAid, _secondHearingAid);
        }

        public GetBabyBoomerAllowedHiCommandBuilder ForHearingAid(IBasicHearingAid hearingAid)
        {
            _firstHearingAid = hearingAid;
            _secondHearingAid = null;
            return this;
        }

        public GetBabyBoomerAllowedHiCommandBuilder ForHearingSystem(IBasicHearingSystem<IBasicHearingAid> hearingSystem)
        {
            _firstHearingAid = hearingSystem.Left;
            _secondHearingAid = hearingSystem.Right;
            return this;
        }
    }
}
