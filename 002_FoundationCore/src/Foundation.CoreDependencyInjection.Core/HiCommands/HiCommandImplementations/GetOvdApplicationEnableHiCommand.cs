/*
 * Has no payload. Its constructor hands both IBasicHearingAid instances to HiCommandBase as they
 * are.
 */
using Foundation.Core.BusinessLayer.DataStructures.HearingSystem;

namespace Foundation.Core.BusinessLayer.HiCommands.HiCommandImplementations
{
    public class GetOvdApplicationEnableHiCommand : HiCommandBase
    {
        public GetOvdApplicationEnableHiCommand(IBasicHearingAid first, IBasicHearingAid second) : base(first, second)
        {
        }
    }
}
