/*
 * Builds a GetBabyBoomerAvailableHiCommand from a target and a ProgramId, each set through chained
 * methods, and passes all three to the command constructor in Build.
 */
namespace Foundation.Core.BusinessLayer.HiCommands.Builder
{
    using Foundation.Core.BusinessLayer.DataStructures.HearingSystem;
    using Foundation.Core.BusinessLayer.HiCommands.HiCommandImplementations;
    using Models;

    public class GetBabyBoomerAvailableHiCommandBuilder
    {
        private IBasicHearingAid _firstHearingAid;
        private IBasicHearingAid _secondHearingAid;
        /// <summary>
        /// Holds ProgramId's default value until ForProgram is called; Build sends whatever is
        /// stored without checking it.
        /// </summary>
        private ProgramId _program;

        public GetBabyBoomerAvailableHiCommand Build()
        {
            return new GetBabyBoomerAvailableHiCommand(_firstHearingAid, _secondHearingAid, _program);
        }

        public GetBabyBoomerAvailableHiCommandBuilder ForHearingAid(IBasicHearingAid hearingAid)
        {
            _firstHearingAid = hearingAid;
            _secondHearingAid = null;
            return this;
        }

        public GetBabyBoomerAvailableHiCommandBuilder ForHearingSystem(IBasicHearingSystem<IBasicHearingAid> hearingSystem)
        {
            _firstHearingAid = hearingSystem.Left;
            // Overwrites both aids, so it replaces any earlier ForHearingAid call.
            _secondHearingAid = hearingSystem.Right;
            return this;
        }

        public GetBabyBoomerAvailableHiCommandBuilder ForProgram(ProgramId program)
        {
            _program = program;
            return this;
        }
    }
}
