/*
 * Carries only the two IBasicHearingAid arguments, passed directly to the HiCommandBase
 * constructor.
 */
using Foundation.Core.BusinessLayer.DataStructures.HearingSystem;

namespace Foundation.Core.BusinessLayer.HiCommands.HiCommandImplementations
{
    public class GetLowBatteryIntervalHiCommand : HiCommandBase
    {
        public GetLowBatteryIntervalHiCommand(IBasicHearingAid first, IBasicHearingAid second) : base(first, second)
        {
        }
    }
}
