using Foundation.Core.BusinessLayer.DataStructures.Configuration;
using Foundation.Core.BusinessLayer.DataStructures.HearingSystem;
using Foundation.Core.BusinessLayer.HiCommands.HiCommandImplementations;

namespace Foundation.Core.BusinessLayer.HiCommands.Builder
{
	/// <summary>
	/// The program survives For calls, so a reused builder keeps the last program until
	/// WithProgramId is called again.
	/// </summary>
	public class GetListeningSituationHiCommandBuilder
	{
		private IBasicHearingAid _firstHearingAid;
		private IBasicHearingAid _secondHearingAid;
	    private Program _program;


        /// <summary>
        /// Builds an instance of the HiCommand
        /// </summary>
        /// <returns>Returns an instance of the HiCommandImplemtation</returns>
        public GetListeningSituationHiCommand Build()
		{
			// Any field left unset, aids or program, reaches the command as null.
			return new GetListeningSituationHiCommand(_firstHearingAid, _secondHearingAid, _program);
		}

        /// <summary>
        /// SetHearingAid which is used in the HiCommand
        /// </summary>
        /// <param name="hearingAid">HearingAid</param>
        /// <returns>The builder itself</returns>
        public GetListeningSituationHiCommandBuilder ForHearingAid(IBasicHearingAid hearingAid)
		{
			_firstHearingAid = hearingAid;
		    // Cleared so an earlier system's right aid is not sent along with this one.
		    _secondHearingAid = null;
            return this;
		}

        /// <summary>
        /// SetHearingAid which is used in the HiCommand
        /// </summary>
        /// <param name="hearingSystem">HearingSystem</param>
        /// <returns>The builder itself</returns>
        public GetListeningSituationHiCommandBuilder ForHearingSystem(IBasicHearingSystem<IBasicHearingAid> hearingSystem)
		{
			// A null system throws here, leaving all fields as they were.
			_firstHearingAid = hearingSystem.Left;
			_secondHearingAid = hearingSystem.Right;
	        return this;
		}

        /// <summary>
        /// SetProgram which is used in the HiCommand
        /// </summary>
        /// <param name="program">Program</param>
        /// <returns>The builder itself</returns>
        public GetListeningSituationHiCommandBuilder WithProgramId(Program program)
        {
            _program = program;
	        return this;
        }
    }
}
