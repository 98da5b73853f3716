/*
 * Carries only the two IBasicHearingAid arguments, passed directly to the HiCommandBase
 * constructor.
 */
using Foundation.Core.BusinessLayer.DataStructures.HearingSystem;

namespace Foundation.Core.BusinessLayer.HiCommands.HiCommandImplementations
{
    public class GetSideLookAvailableHiCommand : HiCommandBase
    {
        public GetSideLookAvailableHiCommand(IBasicHearingAid first, IBasicHearingAid second) : base(first, second)
        {
        }
    }
}
