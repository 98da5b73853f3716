/*
 * Has no fields of its own. Both IBasicHearingAid instances go straight through to the
 * HiCommandBase constructor.
 */
using Foundation.Core.BusinessLayer.DataStructures.HearingSystem;

namespace Foundation.Core.BusinessLayer.HiCommands.HiCommandImplementations
{
    public class GetNaturalFocusAvailableHiCommand : HiCommandBase
    {
        public GetNaturalFocusAvailableHiCommand(IBasicHearingAid first, IBasicHearingAid second) : base(first, second)
        {
        }
    }
}
