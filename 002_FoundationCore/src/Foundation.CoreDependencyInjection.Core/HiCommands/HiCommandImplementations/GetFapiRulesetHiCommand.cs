/*
 * Carries only the two IBasicHearingAid arguments, handed directly to the HiCommandBase
 * constructor.
 */
using Foundation.Core.BusinessLayer.DataStructures.HearingSystem;

namespace Foundation.Core.BusinessLayer.HiCommands.HiCommandImplementations
{
    public class GetFapiRulesetHiCommand : HiCommandBase
    {
        public GetFapiRulesetHiCommand(IBasicHearingAid first, IBasicHearingAid second) : base(first, second)
        {
        }
    }
}
