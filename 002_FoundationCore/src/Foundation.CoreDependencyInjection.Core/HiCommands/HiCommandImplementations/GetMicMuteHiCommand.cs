/*
 * Carries only the two IBasicHearingAid arguments, handed to HiCommandBase.
 */
using Foundation.Core.BusinessLayer.DataStructures.HearingSystem;

namespace Foundation.Core.BusinessLayer.HiCommands.HiCommandImplementations
{
    public class GetMicMuteHiCommand : HiCommandBase
    {
        public GetMicMuteHiCommand(IBasicHearingAid first, IBasicHearingAid second) : base(first, second)
        {
        }
    }
}
