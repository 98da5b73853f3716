/*
 * A command with no payload. Its type and the side-sorted Left and Right aids from the base class
 * are all it carries.
 */
using Foundation.Core.BusinessLayer.DataStructures.HearingSystem;

namespace Foundation.Core.BusinessLayer.HiCommands.HiCommandImplementations
{
    public class ResetStoredDataLoggingDataHiCommand : HiCommandBase
    {
        #region Constructors

        public ResetStoredDataLoggingDataHiCommand(IBasicHearingAid first, IBasicHearingAid second)
            : base(first, second)
        {
        }

        #endregion
    }
}
