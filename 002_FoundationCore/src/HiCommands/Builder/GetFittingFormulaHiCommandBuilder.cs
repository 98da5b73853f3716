/*
 * Stores which aid or pair of aids a GetFittingFormulaHiCommand should address and creates that
 * command in Build. Whichever of ForHearingAid or ForHearingSystem runs last decides the target,
 * and calling Build without either passes two nulls.
 */
using Foundation.Core.BusinessLayer.DataStructures.HearingSystem;
using Foundation.Core.BusinessLayer.HiCommands.HiCommandImplementations;

namespace Foundation.Core.BusinessLayer.HiCommands.Builder
{
    public class GetFittingFormulaHiCommandBuilder
    {
        private IBasicHearingAid _firstHearingAid;

        private IBasicHearingAid _secondHearingAid;

        public GetFittingFormulaHiCommand Build()
        {
            return new GetFittingFormulaHiCommand(
                this._firstHearingAid,
                this._secondHearingAid);
        }

        /// <summary>
        /// Nulls the second aid so that a right aid from an earlier ForHearingSystem call cannot
        /// carry over.
        /// </summary>
        public GetFittingFormulaHiCommandBuilder ForHearingAid(IBasicHearingAid hearingAid)
        {
            this._firstHearingAid = hearingAid;
            this._secondHearingAid = null;
            return this;
        }

        public GetFittingFormulaHiCommandBuilder ForHearingSystem(IBasicHearingSystem<IBasicHearingAid> hearingSystem)
        {
            this._firstHearingAid = hearingSystem.Left;
            this._secondHearingAid = hearingSystem.Right;
            return this;
        }
    }
}
