/*
 * Has no payload. Only the runtime type and the Left and Right aids set by the base constructor
 * describe this command.
 */
using Foundation.Core.BusinessLayer.DataStructures.HearingSystem;

namespace Foundation.Core.BusinessLayer.HiCommands.HiCommandImplementations
{
    public class RfOffHiCommand : HiCommandBase
    {
        #region Constructors

        public RfOffHiCommand(IBasicHearingAid first, IBasicHearingAid second)
            : base(first, second)
        {
        }

        #endregion
    }
}
