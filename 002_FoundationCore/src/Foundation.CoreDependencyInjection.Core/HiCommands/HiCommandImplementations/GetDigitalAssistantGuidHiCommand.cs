/*
 * Carries nothing beyond the two IBasicHearingAid arguments, which go straight to HiCommandBase.
 */
using Foundation.Core.BusinessLayer.DataStructures.HearingSystem;

namespace Foundation.Core.BusinessLayer.HiCommands.HiCommandImplementations
{
    public class GetDigitalAssistantGuidHiCommand : HiCommandBase
    {
        public GetDigitalAssistantGuidHiCommand(IBasicHearingAid first, IBasicHearingAid second) : base(first, second)
        {
        }
    }
}
