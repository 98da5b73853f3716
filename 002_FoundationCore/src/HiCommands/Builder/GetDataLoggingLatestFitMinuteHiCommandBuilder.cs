/*
 * Stores the target aids for a GetDataLoggingLatestFitMinuteHiCommand and creates that command in
 * Build. ForHearingAid addresses one aid and ForHearingSystem addresses both sides. The last of
 * these calls wins, and calling Build before either passes nulls for both aids.
 */
using Foundation.Core.BusinessLayer.DataStructures.HearingSystem;
using Foundation.Core.BusinessLayer.HiCommands.HiCommandImplementations;

namespace Foundation.Core.BusinessLayer.HiCommands.Builder
{
    public class GetDataLoggingLatestFitMinuteHiCommandBuilder
    {
        private IBasicHearingAid _firstHearingAid;

        private IBasicHearingAid _secondHearingAid;

        public GetDataLoggingLatestFitMinuteHiCommand Build()
        {
            return new GetDataLoggingLatestFitMinuteHiCommand(
                this._firstHearingAid,
                this._secondHearingAid);
        }

        /// <summary>
        /// Clearing the second aid stops a right aid left by an earlier ForHearingSystem call from
        /// being passed into a single-aid command.
        /// </summary>
        public GetDataLoggingLatestFitMinuteHiCommandBuilder ForHearingAid(IBasicHearingAid hearingAid)
        {
            this._firstHearingAid = hearingAid;
            this._secondHearingAid = null;
            return this;
        }

        public GetDataLoggingLatestFitMinuteHiCommandBuilder ForHearingSystem(
            IBasicHearingSystem<IBasicHearingAid> hearingSystem)
        {
            this._firstHearingAid = hearingSystem.Left;
            this._secondHearingAid = hearingSystem.Right;
            return this;
        }
    }
}
