using Foundation.Core.BusinessLayer.DataStructures.Configuration;
using Foundation.Core.BusinessLayer.DataStructures.HearingSystem;
using Foundation.Core.BusinessLayer.HiCommands.HiCommandImplementations;

namespace Foundation.Core.BusinessLayer.HiCommands.Builder
{
    public class SetTinnitusAvailabilityHiCommandBuilder
    {
        private IBasicHearingAid _firstHearingAid;
        private IBasicHearingAid _secondHearingAid;
        private Program _program;
        /// <summary>
        /// This starts as false, so if neither Activate nor Deactivate is called, the built command
        /// deactivates.
        /// </summary>
        private bool _availability;

        public SetTinnitusAvailabilityHiCommand Build()
        {
            // The constructor takes availability before program, which is not the order the fields
            // are declared in.
            return new SetTinnitusAvailabilityHiCommand(_firstHearingAid, _secondHearingAid, _availability, _program);
        }

        /// <summary>
        /// Create a SetTinnitusAvailabilityHiCommand for a single hearing aid. No second hearing aid is applied.
        /// </summary>
        public SetTinnitusAvailabilityHiCommandBuilder ForHearingAid(IBasicHearingAid hearingAid)
        {
            _firstHearingAid = hearingAid;
            // This drops any right aid left over from an earlier ForHearingSystem call.
            _secondHearingAid = null;

            return this;
        }

        /// <summary>
        /// Create a SetTinnitusAvailabilityHiCommand for a hearing system (stereo) with its left and right
        /// hearing aid.
        /// </summary>
        public SetTinnitusAvailabilityHiCommandBuilder ForHearingSystem(IBasicHearingSystem<IBasicHearingAid> hearingSystem)
        {
            _firstHearingAid = hearingSystem.Left;
            _secondHearingAid = hearingSystem.Right;

            return this;
        }

        /// <summary>
        /// Apply the given program that should have it's tinnitus-availability changed.
        /// </summary>
        public SetTinnitusAvailabilityHiCommandBuilder ForProgram(Program program)
        {
            // If this is never called, the command receives the default value of Program.
            _program = program;

            return this;
        }

        /// <summary>
        /// Activates the tinnitus-availability for the given program.
        /// </summary>
        public SetTinnitusAvailabilityHiCommandBuilder Activate()
        {
            // Activate and Deactivate write the same flag, so whichever is called last decides the
            // result.
            _availability = true;

            return this;
        }

        /// <summary>
        /// Deactivates the tinnitus-availability for the given program.
        /// </summary>
        public SetTinnitusAvailabilityHiCommandBuilder Deactivate()
        {
            _availability = false;

            return this;
        }
    }
}
