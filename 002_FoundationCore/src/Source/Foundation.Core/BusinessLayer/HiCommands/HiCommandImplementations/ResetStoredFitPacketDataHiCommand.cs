/*
 * Carries nothing beyond the aids, which the base class sorts by Side. If both aids have the same
 * side, only the second is kept.
 */
using Foundation.Core.BusinessLayer.DataStructures.HearingSystem;

namespace Foundation.Core.BusinessLayer.HiCommands.HiCommandImplementations
{
    public class ResetStoredFitPacketDataHiCommand : HiCommandBase
    {
        #region Constructors

        public ResetStoredFitPacketDataHiCommand(IBasicHearingAid first, IBasicHearingAid second)
            : base(first, second)
        {
        }

        #endregion
    }
}
