/*
 * Adds no data to HiCommandBase; only its type distinguishes it from other commands.
 */
using Foundation.Core.BusinessLayer.DataStructures.HearingSystem;

namespace Foundation.Core.BusinessLayer.HiCommands.HiCommandImplementations
{
    public class BatteryStatusHiCommand : HiCommandBase
    {
        public BatteryStatusHiCommand(IBasicHearingAid first, IBasicHearingAid second) : base(first, second)
        {
        }
    }
}
