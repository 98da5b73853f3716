/*
 * Carries only the two IBasicHearingAid arguments, passed unchanged to the HiCommandBase
 * constructor.
 */
using Foundation.Core.BusinessLayer.DataStructures.HearingSystem;

namespace Foundation.Core.BusinessLayer.HiCommands.HiCommandImplementations
{
    public class GetExperienceLevelHiCommand : HiCommandBase
    {
        public GetExperienceLevelHiCommand(IBasicHearingAid first, IBasicHearingAid second) : base(first, second)
        {
        }
    }
}
