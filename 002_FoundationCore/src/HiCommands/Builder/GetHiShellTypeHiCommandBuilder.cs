/*
 * Holds the target aids for a GetHiShellTypeHiCommand and creates the command in Build.
 * ForHearingAid targets one aid and ForHearingSystem targets both sides. The last call wins, and
 * calling Build with no target passes null for both aids.
 */
using Foundation.Core.BusinessLayer.DataStructures.HearingSystem;
using Foundation.Core.BusinessLayer.HiCommands.HiCommandImplementations;

namespace Foundation.Core.BusinessLayer.HiCommands.Builder
{
    public class GetHiShellTypeHiCommandBuilder
    {
        private IBasicHearingAid _firstHearingAid;

        private IBasicHearingAid _secondHearingAid;

        public GetHiShellTypeHiCommand Build()
        {
            return new GetHiShellTypeHiCommand(
                this._firstHearingAid,
                this._secondHearingAid);
        }

        /// <summary>
        /// Clears the second aid so that a pair set earlier by ForHearingSystem is not half kept.
        /// </summary>
        public GetHiShellTypeHiCommandBuilder ForHearingAid(IBasicHearingAid hearingAid)
        {
            this._firstHearingAid = hearingAid;
            this._secondHearingAid = null;
            return this;
        }

        public GetHiShellTypeHiCommandBuilder ForHearingSystem(IBasicHearingSystem<IBasicHearingAid> hearingSystem)
        {
            this._firstHearingAid = hearingSystem.Left;
            this._secondHearingAid = hearingSystem.Right;
            return this;
        }
    }
}
