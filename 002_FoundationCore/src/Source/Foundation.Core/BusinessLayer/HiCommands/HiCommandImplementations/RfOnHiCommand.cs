/*
 * Carries only the aids. A null argument is skipped, so a single aid yields a command with one
 * side left null.
 */
using Foundation.Core.BusinessLayer.DataStructures.HearingSystem;

namespace Foundation.Core.BusinessLayer.HiCommands.HiCommandImplementations
{
    public class RfOnHiCommand : HiCommandBase
    {
        #region Constructors

        public RfOnHiCommand(IBasicHearingAid first, IBasicHearingAid second)
            : base(first, second)
        {
        }

        #endregion
    }
}
