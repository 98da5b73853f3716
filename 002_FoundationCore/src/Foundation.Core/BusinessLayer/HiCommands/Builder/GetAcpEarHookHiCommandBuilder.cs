/*
 * Builds a GetAcpEarHookHiCommand, which needs only a target: one aid with the second left null,
 * or a system's left and right aids.
 */
namespace Foundation.Core.BusinessLayer.HiCommands.Builder
{
    using Foundation.Core.BusinessLayer.DataStructures.HearingSystem;
    using Foundation.Core.BusinessLayer.HiCommands.HiCommandImplementations;

    public class GetAcpEarHookHiCommandBuilder
    {
        private IBasicHearingAid _firstHearingAid;
        private IBasicHearingAid _secondHearingAid;

        public GetAcpEarHookHiCommand Build()
        {
            // Build does not reset the fields, so the same builder can create further commands for
            // the same target.
            return new GetAcpEarHookHiCommand(_firstHearingAid, _secondHearingAid);
        }

        public GetAcpEarHookHiCommandBuilder ForHearingAid(IBasicHearingAid hearingAid)
        {
            _firstHearingAid = hearingAid;
            _secondHearingAid = null;
            return this;
        }

        public GetAcpEarHookHiCommandBuilder ForHearingSystem(IBasicHearingSystem<IBasicHearingAid> hearingSystem)
        {
            _firstHearingAid = hearingSystem.Left;
            _secondHearingAid = hearingSystem.Right;
            return this;
        }
    }
}
