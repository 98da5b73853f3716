/*
 * Holds the target aids for a GetExperienceLevelHiCommand and passes them to the command in Build.
 * A later call to ForHearingAid or ForHearingSystem replaces an earlier one. Calling Build before
 * either passes null for both aids.
 */
using Foundation.Core.BusinessLayer.DataStructures.HearingSystem;
using Foundation.Core.BusinessLayer.HiCommands.HiCommandImplementations;

namespace Foundation.Core.BusinessLayer.HiCommands.Builder
{
    public class GetExperienceLevelHiCommandBuilder
    {
        private IBasicHearingAid _firstHearingAid;

        private IBasicHearingAid _secondHearingAid;

        public GetExperienceLevelHiCommand Build()
        {
            return new GetExperienceLevelHiCommand(this._firstHearingAid, this._secondHearingAid);
        }

        /// <summary>
        /// Sets the second aid to null so that an earlier system target cannot leave its right aid
        /// in this single-aid command.
        /// </summary>
        public GetExperienceLevelHiCommandBuilder ForHearingAid(IBasicHearingAid hearingAid)
        {
            this._firstHearingAid = hearingAid;
            this._secondHearingAid = null;
            return this;
        }

        public GetExperienceLevelHiCommandBuilder ForHearingSystem(IBasicHearingSystem<IBasicHearingAid> hearingSystem)
        {
            this._firstHearingAid = hearingSystem.Left;
            this._secondHearingAid = hearingSystem.Right;
            return this;
        }
    }
}
