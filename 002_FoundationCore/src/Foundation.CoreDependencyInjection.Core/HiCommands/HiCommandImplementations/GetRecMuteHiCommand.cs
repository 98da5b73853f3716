/*
 * Adds no state. Both IBasicHearingAid arguments go straight to HiCommandBase.
 */
using Foundation.Core.BusinessLayer.DataStructures.HearingSystem;

namespace Foundation.Core.BusinessLayer.HiCommands.HiCommandImplementations
{
    public class GetRecMuteHiCommand : HiCommandBase
    {
        public GetRecMuteHiCommand(IBasicHearingAid first, IBasicHearingAid second) : base(first, second)
        {
        }
    }
}
