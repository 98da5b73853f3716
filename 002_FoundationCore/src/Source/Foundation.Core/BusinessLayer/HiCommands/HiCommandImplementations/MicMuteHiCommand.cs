/*
 * Holds a single MuteStatus flag next to the aid pair. The command stores one value shared by both
 * sides, and it cannot be changed after construction.
 */
using Foundation.Core.BusinessLayer.DataStructures.HearingSystem;

namespace Foundation.Core.BusinessLayer.HiCommands.HiCommandImplementations
{
    public class MicMuteHiCommand : HiCommandBase
    {
        #region Constructors

        public MicMuteHiCommand(IBasicHearingAid first, IBasicHearingAid second, bool muteStatus)
            : base(first, second)
        {
            MuteStatus = muteStatus;
        }

        #endregion

        #region Interface

        public bool MuteStatus { get; }

        #endregion
    }
}
