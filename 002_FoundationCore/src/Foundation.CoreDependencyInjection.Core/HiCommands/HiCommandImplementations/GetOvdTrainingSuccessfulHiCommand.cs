/*
 * Carries only the two IBasicHearingAid arguments, which are forwarded unchanged to the
 * HiCommandBase constructor.
 */
using Foundation.Core.BusinessLayer.DataStructures.HearingSystem;

namespace Foundation.Core.BusinessLayer.HiCommands.HiCommandImplementations
{
    public class GetOvdTrainingSuccessfulHiCommand : HiCommandBase
    {
        public GetOvdTrainingSuccessfulHiCommand(IBasicHearingAid first, IBasicHearingAid second) : base(first, second)
        {
        }
    }
}
