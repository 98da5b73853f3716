/*
 * Has no payload. The second hearing aid argument is optional and defaults to null, and that null
 * is forwarded to HiCommandBase when only one aid is given.
 */
using Foundation.Core.BusinessLayer.DataStructures.HearingSystem;

namespace Foundation.Core.BusinessLayer.HiCommands.HiCommandImplementations
{
    public class GetDataLoggingLatestFitMinuteHiCommand : HiCommandBase
    {
        public GetDataLoggingLatestFitMinuteHiCommand(IBasicHearingAid firstHearingAid, IBasicHearingAid secondHearingAid = null) : base(firstHearingAid, secondHearingAid)
        {
        }
    }
}
