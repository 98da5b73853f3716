/*
 * Holds the target hearing aids for a GetBroadbandGainLimitHiCommand and creates that command when
 * Build is called. Call ForHearingAid or ForHearingSystem before Build. The last of these calls
 * decides the target, and calling Build without either passes two nulls.
 */
using Foundation.Core.BusinessLayer.DataStructures.HearingSystem;
using Foundation.Core.BusinessLayer.HiCommands.HiCommandImplementations;

namespace Foundation.Core.BusinessLayer.HiCommands.Builder
{
    public class GetBroadbandGainLimitHiCommandBuilder
    {
        private IBasicHearingAid _firstHearingAid;

        private IBasicHearingAid _secondHearingAid;

        public GetBroadbandGainLimitHiCommand Build()
        {
            return new GetBroadbandGainLimitHiCommand(this._firstHearingAid, this._secondHearingAid);
        }

        /// <summary>
        /// Sets the second aid to null so that a right aid stored by an earlier ForHearingSystem
        /// call does not stay and turn this into a two-aid command.
        /// </summary>
        public GetBroadbandGainLimitHiCommandBuilder ForHearingAid(IBasicHearingAid hearingAid)
        {
            this._firstHearingAid = hearingAid;
            this._secondHearingAid = null;
            return this;
        }

        public GetBroadbandGainLimitHiCommandBuilder ForHearingSystem(IBasicHearingSystem<IBasicHearingAid> hearingSystem)
        {
            this._firstHearingAid = hearingSystem.Left;
            this._secondHearingAid = hearingSystem.Right;
            return this;
        }
    }
}
