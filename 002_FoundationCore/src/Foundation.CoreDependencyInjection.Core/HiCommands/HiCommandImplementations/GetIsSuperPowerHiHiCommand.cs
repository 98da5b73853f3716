/*
 * Carries nothing beyond the two IBasicHearingAid arguments, which are forwarded to the
 * HiCommandBase constructor.
 */
using Foundation.Core.BusinessLayer.DataStructures.HearingSystem;

namespace Foundation.Core.BusinessLayer.HiCommands.HiCommandImplementations
{
    public class GetIsSuperPowerHiHiCommand : HiCommandBase
    {
        public GetIsSuperPowerHiHiCommand(IBasicHearingAid first, IBasicHearingAid second) : base(first, second)
        {
        }
    }
}
