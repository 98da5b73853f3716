using Foundation.Core.BusinessLayer.DataStructures.Configuration;
using Foundation.Core.BusinessLayer.DataStructures.HearingSystem;
using Foundation.Core.BusinessLayer.HiCommands.HiCommandImplementations;

namespace Foundation.Core.BusinessLayer.HiCommands.Builder
{
	/// <summary>
	/// The program is not touched by the For calls, so a reused builder keeps the last program
	/// until ForProgram is called again.
	/// </summary>
	public class GetTinnitusAvailabilityHiCommandBuilder
	{
	    private IBasicHearingAid _firstHearingAid;
	    private IBasicHearingAid _secondHearingAid;
	    private Program _program;


        /// <summary>
        /// Builds an instance of the HiCommand
        /// </summary>
        /// <returns>Returns an instance of the HiCommandImplemtation</returns>
        public GetTinnitusAvailabilityHiCommand Build()
        {
            // Any unset field, aid or program, reaches the command as null.
            return new GetTinnitusAvailabilityHiCommand(_firstHearingAid, _secondHearingAid, _program);
        }

        /// <summary>
        /// SetHearingAid which is used in the HiCommand
        /// </summary>
        /// <param name="hearingAid">HearingAid</param>
        /// <returns>The builder itself</returns>
        public GetTinnitusAvailabilityHiCommandBuilder ForHearingAid(IBasicHearingAid hearingAid)
	    {
	        _firstHearingAid = hearingAid;
	        // Cleared so an earlier system's right aid is not kept.
	        _secondHearingAid = null;
	        return this;
        }

        /// <summary>
        /// SetHearingAid which is used in the HiCommand
        /// </summary>
        /// <param name="hearingSystem">HearingSystem</param>
        /// <returns>The builder itself</returns>
        public GetTinnitusAvailabilityHiCommandBuilder ForHearingSystem(IBasicHearingSystem<IBasicHearingAid> hearingSystem)
	    {
	        // Left goes first, Right second; a null system throws before any field changes.
	        _firstHearingAid = hearingSystem.Left;
	        _secondHearingAid = hearingSystem.Right;
	        return this;
        }

        /// <summary>
        /// SetProgram which is used in the HiCommand
        /// </summary>
        /// <param name="program">Program</param>
        /// <returns>The builder itself</returns>
        public GetTinnitusAvailabilityHiCommandBuilder ForProgram(Program program)
        {
            _program = program;
	        return this;
        }
    }
}
