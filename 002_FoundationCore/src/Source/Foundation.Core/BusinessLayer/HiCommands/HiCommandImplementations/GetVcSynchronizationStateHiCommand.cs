/*
 * A command with no payload. It only identifies which aids take part, as sorted into Left and
 * Right by the base class.
 */
using Foundation.Core.BusinessLayer.DataStructures.HearingSystem;

namespace Foundation.Core.BusinessLayer.HiCommands.HiCommandImplementations
{
    public class GetVcSynchronizationStateHiCommand : HiCommandBase
    {
        #region Constructors

        public GetVcSynchronizationStateHiCommand(IBasicHearingAid first, IBasicHearingAid second)
            : base(first, second)
        {
        }

        #endregion
    }
}
