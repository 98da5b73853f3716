/*
 * Stores the aid or aids a GetDigitalAssistantSettingsChangedHiCommand is built for and creates
 * the command in Build. The target setters overwrite each other, the last call wins, and the
 * fields are kept after Build, so the same builder can build again for the same target.
 */
using Foundation.Core.BusinessLayer.DataStructures.HearingSystem;
using Foundation.Core.BusinessLayer.HiCommands.HiCommandImplementations;

namespace Foundation.Core.BusinessLayer.HiCommands.Builder
{
    public class GetDigitalAssistantSettingsChangedHiCommandBuilder
    {
        private IBasicHearingAid _firstHearingAid;

        private IBasicHearingAid _secondHearingAid;

        public GetDigitalAssistantSettingsChangedHiCommand Build()
        {
            return new GetDigitalAssistantSettingsChangedHiCommand(
                this._firstHearingAid,
                this._secondHearingAid);
        }

        public GetDigitalAssistantSettingsChangedHiCommandBuilder ForHearingAid(IBasicHearingAid hearingAid)
        {
            this._firstHearingAid = hearingAid;
            this._secondHearingAid = null;
            return this;
        }

        /// <summary>
        /// Reads both sides straight from the system, so a null argument throws
        /// NullReferenceException, while a null Left or Right is stored as null.
        /// </summary>
        public GetDigitalAssistantSettingsChangedHiCommandBuilder ForHearingSystem(
            IBasicHearingSystem<IBasicHearingAid> hearingSystem)
        {
            this._firstHearingAid = hearingSystem.Left;
            this._secondHearingAid = hearingSystem.Right;
            return this;
        }
    }
}
