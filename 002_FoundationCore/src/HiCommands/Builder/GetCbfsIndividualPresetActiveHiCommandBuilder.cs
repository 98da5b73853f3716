/*
 * Stores the aid or aids a GetCbfsIndividualPresetActiveHiCommand is built for and creates the
 * command on Build. Whichever of ForHearingAid or ForHearingSystem runs last decides the target,
 * and calling Build without either gives the command two nulls.
 */
using Foundation.Core.BusinessLayer.DataStructures.HearingSystem;
using Foundation.Core.BusinessLayer.HiCommands.HiCommandImplementations;

namespace Foundation.Core.BusinessLayer.HiCommands.Builder
{
    public class GetCbfsIndividualPresetActiveHiCommandBuilder
    {
        private IBasicHearingAid _firstHearingAid;
        private IBasicHearingAid _secondHearingAid;

        public GetCbfsIndividualPresetActiveHiCommand Build()
        {
            return new GetCbfsIndividualPresetActiveHiCommand(this._firstHearingAid, this._secondHearingAid);
        }

        /// <summary>
        /// Resets the second aid to null so that an earlier ForHearingSystem call cannot leave its
        /// right aid behind.
        /// </summary>
        public GetCbfsIndividualPresetActiveHiCommandBuilder ForHearingAid(IBasicHearingAid hearingAid)
        {
            this._firstHearingAid = hearingAid;
            this._secondHearingAid = null;
            return this;
        }

        public GetCbfsIndividualPresetActiveHiCommandBuilder ForHearingSystem(IBasicHearingSystem<IBasicHearingAid> hearingSystem)
        {
            this._firstHearingAid = hearingSystem.Left;
            this._secondHearingAid = hearingSystem.Right;
            return this;
        }
    }
}
