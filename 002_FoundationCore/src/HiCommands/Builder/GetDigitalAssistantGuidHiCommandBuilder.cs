/*
 * Records the target aids for a GetDigitalAssistantGuidHiCommand and creates that command on
 * Build. Use ForHearingAid for one aid or ForHearingSystem for a left and right pair. The last
 * call decides the target, and calling Build without either passes two nulls.
 */
using Foundation.Core.BusinessLayer.DataStructures.HearingSystem;
using Foundation.Core.BusinessLayer.HiCommands.HiCommandImplementations;

namespace Foundation.Core.BusinessLayer.HiCommands.Builder
{
    public class GetDigitalAssistantGuidHiCommandBuilder
    {
        private IBasicHearingAid _firstHearingAid;

        private IBasicHearingAid _secondHearingAid;

        public GetDigitalAssistantGuidHiCommand Build()
        {
            return new GetDigitalAssistantGuidHiCommand(
                this._firstHearingAid,
                this._secondHearingAid);
        }

        /// <summary>
        /// Clears the second aid so that a pair set earlier by ForHearingSystem does not stay half
        /// in place.
        /// </summary>
        public GetDigitalAssistantGuidHiCommandBuilder ForHearingAid(IBasicHearingAid hearingAid)
        {
            this._firstHearingAid = hearingAid;
            this._secondHearingAid = null;
            return this;
        }

        public GetDigitalAssistantGuidHiCommandBuilder ForHearingSystem(
            IBasicHearingSystem<IBasicHearingAid> hearingSystem)
        {
            this._firstHearingAid = hearingSystem.Left;
            this._secondHearingAid = hearingSystem.Right;
            return this;
        }
    }
}
