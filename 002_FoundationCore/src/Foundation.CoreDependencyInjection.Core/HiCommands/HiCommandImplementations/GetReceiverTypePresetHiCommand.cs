/*
 * Has no payload. Its constructor forwards the two IBasicHearingAid instances to HiCommandBase
 * unchanged.
 */
using Foundation.Core.BusinessLayer.DataStructures.HearingSystem;

namespace Foundation.Core.BusinessLayer.HiCommands.HiCommandImplementations
{
    public class GetReceiverTypePresetHiCommand : HiCommandBase
    {
        public GetReceiverTypePresetHiCommand(IBasicHearingAid first, IBasicHearingAid second) : base(first, second)
        {
        }
    }
}
