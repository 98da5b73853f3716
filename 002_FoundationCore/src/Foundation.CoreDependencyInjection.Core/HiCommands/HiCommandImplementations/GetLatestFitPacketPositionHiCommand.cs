/*
 * Has no payload. Both IBasicHearingAid instances are handed unchanged to the HiCommandBase
 * constructor.
 */
using Foundation.Core.BusinessLayer.DataStructures.HearingSystem;

namespace Foundation.Core.BusinessLayer.HiCommands.HiCommandImplementations
{
    public class GetLatestFitPacketPositionHiCommand : HiCommandBase
    {
        public GetLatestFitPacketPositionHiCommand(IBasicHearingAid first, IBasicHearingAid second) : base(first, second)
        {
        }
    }
}
