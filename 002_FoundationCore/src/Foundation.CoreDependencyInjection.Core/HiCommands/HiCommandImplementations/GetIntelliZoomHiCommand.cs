/*
 * Adds no state of its own. The two IBasicHearingAid arguments pass straight through to
 * HiCommandBase.
 */
using Foundation.Core.BusinessLayer.DataStructures.HearingSystem;

namespace Foundation.Core.BusinessLayer.HiCommands.HiCommandImplementations
{
    public class GetIntelliZoomHiCommand : HiCommandBase
    {
        public GetIntelliZoomHiCommand(IBasicHearingAid first, IBasicHearingAid second) : base(first, second)
        {
        }
    }
}
