/*
 * Holds a ReceiverMuteState flag for the aids given. One flag covers both sides, and it cannot be
 * changed once the constructor has set it.
 */
using Foundation.Core.BusinessLayer.DataStructures.HearingSystem;

namespace Foundation.Core.BusinessLayer.HiCommands.HiCommandImplementations
{
    public class RecMuteHiCommand : HiCommandBase
    {
        #region Constructors

        public RecMuteHiCommand(IBasicHearingAid first, IBasicHearingAid second, bool receiverMuteState)
            : base(first, second)
        {
            ReceiverMuteState = receiverMuteState;
        }

        #endregion

        #region Interface

        public bool ReceiverMuteState { get; }

        #endregion
    }
}
