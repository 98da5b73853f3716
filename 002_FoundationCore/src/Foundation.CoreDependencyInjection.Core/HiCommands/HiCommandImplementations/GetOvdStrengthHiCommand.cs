/*
 * Adds no state of its own. The two IBasicHearingAid arguments pass directly to HiCommandBase.
 */
using Foundation.Core.BusinessLayer.DataStructures.HearingSystem;

namespace Foundation.Core.BusinessLayer.HiCommands.HiCommandImplementations
{
    public class GetOvdStrengthHiCommand : HiCommandBase
    {
        public GetOvdStrengthHiCommand(IBasicHearingAid first, IBasicHearingAid second) : base(first, second)
        {
        }
    }
}
