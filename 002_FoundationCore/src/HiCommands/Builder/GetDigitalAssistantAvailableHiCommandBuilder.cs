/*
 * Holds the aid or pair of aids for a GetDigitalAssistantAvailableHiCommand and creates the
 * command in Build. A later call to ForHearingAid or ForHearingSystem replaces the earlier target,
 * and calling Build with no target set gives the command null for both aids.
 */
using Foundation.Core.BusinessLayer.DataStructures.HearingSystem;
using Foundation.Core.BusinessLayer.HiCommands.HiCommandImplementations;

namespace Foundation.Core.BusinessLayer.HiCommands.Builder
{
    public class GetDigitalAssistantAvailableHiCommandBuilder
    {
        private IBasicHearingAid _firstHearingAid;

        private IBasicHearingAid _secondHearingAid;

        public GetDigitalAssistantAvailableHiCommand Build()
        {
            return new GetDigitalAssistantAvailableHiCommand(
                this._firstHearingAid,
                this._secondHearingAid);
        }

        public GetDigitalAssistantAvailableHiCommandBuilder ForHearingAid(IBasicHearingAid hearingAid)
        {
            this._firstHearingAid = hearingAid;
            this._secondHearingAid = null;
            return this;
        }

        /// <summary>
        /// Copies Left and Right without checks, so a null hearingSystem throws
        /// NullReferenceException and a null side reaches the command unchanged.
        /// </summary>
        public GetDigitalAssistantAvailableHiCommandBuilder ForHearingSystem(
            IBasicHearingSystem<IBasicHearingAid> hearingSystem)
        {
            this._firstHearingAid = hearingSystem.Left;
            this._secondHearingAid = hearingSystem.Right;
            return this;
        }
    }
}
