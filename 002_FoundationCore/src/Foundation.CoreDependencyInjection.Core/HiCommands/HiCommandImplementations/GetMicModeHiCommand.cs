/*
 * Adds no state. Both IBasicHearingAid arguments are forwarded to HiCommandBase.
 */
using Foundation.Core.BusinessLayer.DataStructures.HearingSystem;

namespace Foundation.Core.BusinessLayer.HiCommands.HiCommandImplementations
{
    public class GetMicModeHiCommand : HiCommandBase
    {
        public GetMicModeHiCommand(IBasicHearingAid first, IBasicHearingAid second) : base(first, second)
        {
        }
    }
}
