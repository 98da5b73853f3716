/*
 * Records which aid or pair of aids a GetCbfsEnableHiCommand should address and creates that
 * command in Build. ForHearingAid and ForHearingSystem overwrite each other, and if neither is
 * called Build passes null for both aids.
 */
using Foundation.Core.BusinessLayer.DataStructures.HearingSystem;
using Foundation.Core.BusinessLayer.HiCommands.HiCommandImplementations;

namespace Foundation.Core.BusinessLayer.HiCommands.Builder
{
    public class GetCbfsEnableHiCommandBuilder
    {
        private IBasicHearingAid _firstHearingAid;

        private IBasicHearingAid _secondHearingAid;

        public GetCbfsEnableHiCommand Build()
        {
            return new GetCbfsEnableHiCommand(this._firstHearingAid, this._secondHearingAid);
        }

        /// <summary>
        /// Nulls the second aid so that a pair set earlier by ForHearingSystem is replaced rather
        /// than partly kept.
        /// </summary>
        public GetCbfsEnableHiCommandBuilder ForHearingAid(IBasicHearingAid hearingAid)
        {
            this._firstHearingAid = hearingAid;
            this._secondHearingAid = null;
            return this;
        }

        public GetCbfsEnableHiCommandBuilder ForHearingSystem(IBasicHearingSystem<IBasicHearingAid> hearingSystem)
        {
            this._firstHearingAid = hearingSystem.Left;
            this._secondHearingAid = hearingSystem.Right;
            return this;
        }
    }
}
