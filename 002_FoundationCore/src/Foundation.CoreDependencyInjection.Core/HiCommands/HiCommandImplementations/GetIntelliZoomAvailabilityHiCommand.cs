/*
 * Has no payload. Its constructor forwards both IBasicHearingAid instances to HiCommandBase
 * unchanged.
 */
using Foundation.Core.BusinessLayer.DataStructures.HearingSystem;

namespace Foundation.Core.BusinessLayer.HiCommands.HiCommandImplementations
{
    public class GetIntelliZoomAvailabilityHiCommand : HiCommandBase
    {
        public GetIntelliZoomAvailabilityHiCommand(IBasicHearingAid first, IBasicHearingAid second) : base(first, second)
        {
        }
    }
}
