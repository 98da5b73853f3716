/*
 * Has no payload. The second hearing aid argument is optional, and when it is omitted, null is
 * forwarded to HiCommandBase.
 */
using Foundation.Core.BusinessLayer.DataStructures.HearingSystem;

namespace Foundation.Core.BusinessLayer.HiCommands.HiCommandImplementations
{
    public class GetMaskModeSupportedHiCommand : HiCommandBase
    {
        public GetMaskModeSupportedHiCommand(IBasicHearingAid firstHearingAid, IBasicHearingAid secondHearingAid = null) : base(firstHearingAid, secondHearingAid)
        {
        }
    }
}
