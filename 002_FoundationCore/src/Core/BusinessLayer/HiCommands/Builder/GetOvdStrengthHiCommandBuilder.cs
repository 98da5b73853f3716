using Foundation.Core.BusinessLayer.DataStructures.HearingSystem;
using Foundation.Core.BusinessLayer.HiCommands.HiCommandImplementations;

namespace Foundation.Core.BusinessLayer.HiCommands.Builder
{
	/// <summary>
	/// The last For call sets the target; Build takes the fields as they are at that point.
	/// </summary>
	public class GetOvdStrengthHiCommandBuilder
	{
	    private IBasicHearingAid _firstHearingAid;
	    private IBasicHearingAid _secondHearingAid;

        /// <summary>
        /// Builds an instance of the HiCommand
        /// </summary>
        /// <returns>Returns an instance of the HiCommandImplemtation</returns>
        public GetOvdStrengthHiCommand Build()
	    {
	        return new GetOvdStrengthHiCommand(_firstHearingAid, _secondHearingAid);
	    }

        /// <summary>
        /// SetHearingAid which is used in the HiCommand
        /// </summary>
        /// <param name="hearingAid">HearingAid</param>
        /// <returns>The builder itself</returns>
        public GetOvdStrengthHiCommandBuilder ForHearingAid(IBasicHearingAid hearingAid)
	    {
	        _firstHearingAid = hearingAid;
	        // Cleared so an earlier system's right aid is not passed along with this aid.
	        _secondHearingAid = null;
	        return this;
        }

        /// <summary>
        /// SetHearingAid which is used in the HiCommand
        /// </summary>
        /// <param name="hearingSystem">HearingSystem</param>
        /// <returns>The builder itself</returns>
        public GetOvdStrengthHiCommandBuilder ForHearingSystem(IBasicHearingSystem<IBasicHearingAid> hearingSystem)
	    {
	        // Left fills the first slot, Right the second.
	        _firstHearingAid = hearingSystem.Left;
	        _secondHearingAid = hearingSystem.Right;
	        return this;
        }
    }
}
