/*
 * Has no payload. Its constructor forwards both IBasicHearingAid arguments to HiCommandBase
 * unchanged.
 */
using Foundation.Core.BusinessLayer.DataStructures.HearingSystem;

namespace Foundation.Core.BusinessLayer.HiCommands.HiCommandImplementations
{
    public class GetTinnitusHiCommand : HiCommandBase
    {
        public GetTinnitusHiCommand(IBasicHearingAid first, IBasicHearingAid second) : base(first, second)
        {
        }
    }
}
