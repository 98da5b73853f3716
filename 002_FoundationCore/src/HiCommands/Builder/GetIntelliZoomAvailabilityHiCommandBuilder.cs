/*
 * Stores the aid or aids a GetIntelliZoomAvailabilityHiCommand is built for and creates that
 * command in Build. A later target call replaces an earlier one, and because the fields keep their
 * values, repeated Builds address the same aids until a target call changes them.
 */
using Foundation.Core.BusinessLayer.DataStructures.HearingSystem;
using Foundation.Core.BusinessLayer.HiCommands.HiCommandImplementations;

namespace Foundation.Core.BusinessLayer.HiCommands.Builder
{
    public class GetIntelliZoomAvailabilityHiCommandBuilder
    {
        private IBasicHearingAid _firstHearingAid;

        private IBasicHearingAid _secondHearingAid;

        public GetIntelliZoomAvailabilityHiCommand Build()
        {
            return new GetIntelliZoomAvailabilityHiCommand(
                this._firstHearingAid,
                this._secondHearingAid);
        }

        public GetIntelliZoomAvailabilityHiCommandBuilder ForHearingAid(IBasicHearingAid hearingAid)
        {
            this._firstHearingAid = hearingAid;
            this._secondHearingAid = null;
            return this;
        }

        /// <summary>
        /// Reads Left and Right directly, so a null hearingSystem throws NullReferenceException,
        /// while a null side is passed to the command as null.
        /// </summary>
        public GetIntelliZoomAvailabilityHiCommandBuilder ForHearingSystem(IBasicHearingSystem<IBasicHearingAid> hearingSystem)
        {
            this._firstHearingAid = hearingSystem.Left;
            this._secondHearingAid = hearingSystem.Right;
            return this;
        }
    }
}
