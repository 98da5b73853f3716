/*
 * Has no payload. Both IBasicHearingAid arguments are passed to HiCommandBase.
 */
using Foundation.Core.BusinessLayer.DataStructures.HearingSystem;

namespace Foundation.Core.BusinessLayer.HiCommands.HiCommandImplementations
{
    public class GetStandByHiCommand : HiCommandBase
    {
        public GetStandByHiCommand(IBasicHearingAid first, IBasicHearingAid second) : base(first, second)
        {
        }
    }
}
