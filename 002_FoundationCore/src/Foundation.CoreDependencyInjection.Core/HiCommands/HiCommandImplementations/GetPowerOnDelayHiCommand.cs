/*
 * Has no payload. Both IBasicHearingAid instances go unchanged to the HiCommandBase constructor.
 */
using Foundation.Core.BusinessLayer.DataStructures.HearingSystem;

namespace Foundation.Core.BusinessLayer.HiCommands.HiCommandImplementations
{
    public class GetPowerOnDelayHiCommand : HiCommandBase
    {
        public GetPowerOnDelayHiCommand(IBasicHearingAid first, IBasicHearingAid second) : base(first, second)
        {
        }
    }
}
