/*
 * Builds a GetBabyBoomerEnabledHiCommand, whose only inputs are the target aids: a single aid with
 * no second aid, or a hearing system's left and right aids.
 */
namespace Foundation.Core.BusinessLayer.HiCommands.Builder
{
    using Foundation.Core.BusinessLayer.DataStructures.HearingSystem;
    using Foundation.Core.BusinessLayer.HiCommands.HiCommandImplementations;

    public class GetBabyBoomerEnabledHiCommandBuilder
    {
        private IBasicHearingAid _firstHearingAid;
        private IBasicHearingAid _secondHearingAid;

        public GetBabyBoomerEnabledHiCommand Build()
        {
            return new GetBabyBoomerEnabledHiCommand(_firstHearingAid, _secondHearingAid);
        }

        public GetBabyBoomerEnabledHiCommandBuilder ForHearingAid(IBasicHearingAid hearingAid)
        {
            _firstHearingAid = hearingAid;
            // Clearing the second aid drops any right aid left from an earlier ForHearingSystem
            // call on this builder.
            _secondHearingAid = null;
            return this;
        }

        public GetBabyBoomerEnabledHiCommandBuilder ForHearingSystem(IBasicHearingSystem<IBasicHearingAid> hearingSystem)
        {
            _firstHearingAid = hearingSystem.Left;
            _secondHearingAid = hearingSystem.Right;
            return this;
        }
    }
}
