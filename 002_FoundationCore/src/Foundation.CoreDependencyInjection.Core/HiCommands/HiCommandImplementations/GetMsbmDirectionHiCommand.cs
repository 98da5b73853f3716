/*
 * Carries only the two IBasicHearingAid arguments, forwarded directly to the HiCommandBase
 * constructor.
 */
using Foundation.Core.BusinessLayer.DataStructures.HearingSystem;

namespace Foundation.Core.BusinessLayer.HiCommands.HiCommandImplementations
{
    public class GetMsbmDirectionHiCommand : HiCommandBase
    {
        public GetMsbmDirectionHiCommand(IBasicHearingAid first, IBasicHearingAid second) : base(first, second)
        {
        }
    }
}
