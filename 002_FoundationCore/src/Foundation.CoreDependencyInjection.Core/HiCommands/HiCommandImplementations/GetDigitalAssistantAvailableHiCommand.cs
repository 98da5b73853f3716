/*
 * Has no payload of its own. Both IBasicHearingAid arguments are forwarded directly to the
 * HiCommandBase constructor.
 */
using Foundation.Core.BusinessLayer.DataStructures.HearingSystem;

namespace Foundation.Core.BusinessLayer.HiCommands.HiCommandImplementations
{
    public class GetDigitalAssistantAvailableHiCommand : HiCommandBase
    {
        public GetDigitalAssistantAvailableHiCommand(IBasicHearingAid first, IBasicHearingAid second) : base(first, second)
        {
        }
    }
}
