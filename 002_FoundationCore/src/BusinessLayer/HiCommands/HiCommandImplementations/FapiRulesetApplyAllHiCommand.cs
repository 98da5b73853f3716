/*
 * Carries only the two hearing aids; its type is the whole payload.
 */
using Foundation.Core.BusinessLayer.DataStructures.HearingSystem;

namespace Foundation.Core.BusinessLayer.HiCommands.HiCommandImplementations
{
    public class FapiRulesetApplyAllHiCommand : HiCommandBase
    {
        public FapiRulesetApplyAllHiCommand(IBasicHearingAid first, IBasicHearingAid second) : base(first, second)
        {
        }
    }
}
